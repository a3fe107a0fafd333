using UnityEngine;

/// <summary>
/// First-run hints through the menu: each step shows the hint for the next button to press. The
/// "Tutorial_Running" pref (1 when missing) says whether it still runs.
/// </summary>
public class Tutorial_Manager : MonoBehaviour {
	public static int is_tut_running;

	public GameObject main_to_mission_hint;
	public GameObject mission_to_level_hint;
	public GameObject level_to_player_hint;
	public GameObject player_to_store_hint;
	public GameObject settings_to_main_hint;

	void Awake () {
		is_tut_running = PlayerPrefs.GetInt("Tutorial_Running", 1);
		if(is_tut_running == 1){
			TurnMainToMissionSelectionsOn();
		}else{
			AllOff();
		}
	}

	public void TurnMainToMissionSelectionsOn(){ show_only(main_to_mission_hint); }
	public void TurnMissionToLevelSelectionsOn(){ show_only(mission_to_level_hint); }
	public void TurnLevelSelectionToPlayerSelectionsOn(){ show_only(level_to_player_hint); }
	public void TurnPlayerSelectionsToStoreOn(){ show_only(player_to_store_hint); }
	public void TurnSettingsToMaioOn(){ show_only(settings_to_main_hint); }

	public void AllOff(){
		show_only(null);
		is_tut_running = 0;
	}

	void show_only(GameObject hint){
		foreach(GameObject one in new GameObject[] {main_to_mission_hint, mission_to_level_hint, level_to_player_hint, player_to_store_hint, settings_to_main_hint}){
			one.SetActive(one == hint);
		}
	}
}
