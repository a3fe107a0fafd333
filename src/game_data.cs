/*
 * Exposes the shared game_data singleton. It keeps the chosen weapon number in the preference
 * weapon_sel_1, which the getter seeds with 0 on first read, so the local default of 1 is never
 * returned.
 */
using UnityEngine;

public class game_data : Singleton<game_data> {

	public static bool is_game_end = false;
	public int ist_clip_size = 1;
	public int ist_damage = 1;
	public int zoom = 1;

	public static game_data Instance {
		get { return mInstance as game_data; }
		set{ mInstance = value as game_data; }
	}

	void Start ()
	{
	
	}


	public int get_ist_weapon_no(){
		int weapon_no = 1;
		if (!PlayerPrefs.HasKey ("weapon_sel_1")) {
						PlayerPrefs.SetInt ("weapon_sel_1", 0);		
			}
		weapon_no = PlayerPrefs.GetInt ("weapon_sel_1");
		return weapon_no;
	}
	
	public void set_ist_weapon_no(int weapon_number){
		PlayerPrefs.SetInt ("weapon_sel_1", weapon_number);
	}

}
