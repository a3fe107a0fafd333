/*
 * Displays one saved counter in a Text field, chosen by the inspector type: coins, air strikes,
 * medic packs or total stars. It refreshes itself in Awake, Start and OnEnable, and other scripts
 * call show after changing PlayerPrefs. cal_stars sums the star total from three strings of
 * digits.
 */
using UnityEngine;
using UnityEngine.UI;

public class show_values : MonoBehaviour {


	public enum value_type {coins , stars , medic , airstrike}

	public value_type type;

	private int coins_count ;
	private int medic ;
	private int airstrike ;
	public Text text;
	private int total_stars;

	void Awake () {
		show();
	}

	void Start () {
		show ();
	}
	
	void OnEnable () {
		show ();
	
	}
	public void show(){

		// Missing keys read as 0.
		coins_count = PlayerPrefs.GetInt ("total_coins");
		airstrike = PlayerPrefs.GetInt ("air_strike_count");
		medic = PlayerPrefs.GetInt ("medic_pack_count");
	
		// Only the branch matching type writes the text, and text must be assigned.
		if (type == value_type.coins) {
            coins_count = PlayerPrefs.GetInt ("total_coins");
            text.text = coins_count.ToString ();
		} else if (type == value_type.airstrike) {
            airstrike = PlayerPrefs.GetInt ("air_strike_count");
            text.text = airstrike.ToString ();
		} else if (type == value_type.medic) {
            medic = PlayerPrefs.GetInt ("medic_pack_count");
            text.text = medic.ToString ();
		} else if (type == value_type.stars) {
			
			cal_stars();

            text.text = total_stars.ToString ();
		} else {
			Debug.Log ("select your type");
		}
	}
   
    /// <summary>
    /// Each string holds one digit per level. Positions 1 to 30 are summed and position 0 is
    /// skipped. Example: "0", then "3" and "2", then 28 zeros, adds 5.
    /// </summary>
    public void cal_stars(){

		int levels_per_string = 30;
		int tstars =0;
		
		

		   string levels_play_stars = PlayerPrefs.GetString ("stars_value1");
            
            for(int level = 1 ; level <= levels_per_string ; level ++){
            
                
                char star_digit = levels_play_stars[level];
			// GetNumericValue returns -1 for a non-digit character, which lowers the total. A
			// string shorter than 31 characters throws here.
			int level_stars = (int)char.GetNumericValue (star_digit);
           tstars += level_stars ;
            
                
            }

         levels_play_stars = PlayerPrefs.GetString ("stars_value2");
            
            for(int level = 1 ; level <= levels_per_string ; level ++){
            
                
                char star_digit = levels_play_stars[level];
			int level_stars = (int)char.GetNumericValue (star_digit);
           tstars += level_stars ;
            
                
            }
            
         levels_play_stars = PlayerPrefs.GetString ("stars_value3");
            
            for(int level = 1 ; level <= levels_per_string ; level ++){
            
                
                char star_digit = levels_play_stars[level];
			int level_stars = (int)char.GetNumericValue (star_digit);
           tstars += level_stars ;
            
                
            }
            
            // Kept in the field for show to print. Three strings of 30 counted positions cover 90
            // levels.
            total_stars = tstars;

    }
}
