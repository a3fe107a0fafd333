/*
 * Shows or hides the lock on the first two mission buttons each time the mission screen is
 * enabled, based on the saved levels_unlocked count.
 */
using UnityEngine;

public class mission_sel_locking : MonoBehaviour {

    public static int levels_in_mission = 10;

    public GameObject[] mission_locked;
    public GameObject[] mission_unlocked;

    private int levels_unlocked = 1;
	void OnEnable () {

        levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");

        // Integer division: 1 to 9 unlocked levels gives 0, so only mission 0 is open, while 10 to
        // 19 gives 1 and opens both. A missing key reads as 0.
        int missions_completed = levels_unlocked / levels_in_mission;

		// Only indices 0 and 1 are handled, so both arrays need at least two entries.
		for(int ii = 0 ; ii < 2 ; ii ++){

            if(ii <= missions_completed){

				mission_unlocked[ii].SetActive(true);
				mission_locked[ii].SetActive(false);

			}else{

				mission_unlocked[ii].SetActive(false);
				mission_locked[ii].SetActive(true);
			}
            
		}
        Camera.main.SendMessage ("Click");
	
	}
	

}
