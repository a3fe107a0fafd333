using UnityEngine;

/// <summary>
/// The loading panel that store_selection shows: it loads a scene, or hides itself to go back to the
/// level that is already loaded.
/// </summary>
public class loading_screen : MonoBehaviour {

	public void start_loading(string level){
		Application.LoadLevel(int.Parse(level));
	}

	public void start_loading_loaded(){
		gameObject.SetActive(false);
	}
}
