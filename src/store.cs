using UnityEngine;

/// <summary>
/// The in-game store button. The store panel holds store_selection, which pauses play while it is open.
/// </summary>
public class store : MonoBehaviour {
	public GameObject store_panel;

	public bool is_store_selected {
		get { return store_panel.activeSelf; }
	}

	public void store_pressed(){
		store_panel.SetActive(true);
	}
}
