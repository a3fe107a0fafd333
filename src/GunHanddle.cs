using UnityEngine;

/// <summary>
/// The player's gun: fires a bullet along the camera's aim once InGameGUI permits it, and toggles
/// the scope's zoom.
/// </summary>
public class GunHanddle : MonoBehaviour {
	public GameObject bullet;
	public float range = 300.0f;
	public float zoom_fov = 20.0f;
	float start_fov;
	InGameGUI gui_script;

	void Start () {
		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
		start_fov = Camera.main.fieldOfView;
	}

	public void Shoot(){
		if(!gui_script.can_fire || gui_script.Mode != OperationMode.MODE_PLAYING){
			return;
		}
		Transform cam = Camera.main.transform;
		GameObject new_bullet = Instantiate(bullet, cam.position, cam.rotation) as GameObject;
		new_bullet.GetComponent<player_bullet_mover>().target = cam.position + cam.forward * range;
	}

	public void Zoom(){
		Camera.main.fieldOfView = Camera.main.fieldOfView == start_fov ? zoom_fov : start_fov;
	}
}
