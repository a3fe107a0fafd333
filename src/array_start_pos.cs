/*
 * Per-level environment data. On Awake it moves the Player-tagged object to the start point, and
 * on Start it applies this level's fog colour and skybox to the scene render settings.
 */
using UnityEngine;

public class array_start_pos : MonoBehaviour {
	public enum seq_of_enem {random, in_seq} ;
	public Transform [] array_enemy_pos ;
	public int [] level_elements ;
	public Transform player_start_pos ;
	public Color fog_color ;
	public Material sky_box;

	public seq_of_enem seq_selected = seq_of_enem.random;

	public Vector3 rot_x_limits = new Vector3(-360.0f,360.0f,0.0f) ;
	

	void Awake(){
		GameObject my_player = GameObject.FindGameObjectWithTag("Player");
		my_player.transform.position = player_start_pos.position ;
	}

	void Start(){
		RenderSettings.fogColor = fog_color ;
		RenderSettings.skybox = sky_box ;
	}

}
