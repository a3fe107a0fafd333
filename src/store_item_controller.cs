/*
 * Spends one medic pack or air strike from PlayerPrefs per press and keeps both count labels in
 * step with the prefs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game medic and air strike buttons, which spend the items bought in the store.
/// </summary>
public class store_item_controller : MonoBehaviour {
	public Text medic_label;
	public Text air_strike_label;

	void Start () {
		calculate_variable_values();
	}

	public void calculate_variable_values(){
		medic_label.text = PlayerPrefs.GetInt("medic_pack_count").ToString();
		air_strike_label.text = PlayerPrefs.GetInt("air_strike_count").ToString();
	}

	public void medic_pressed(){
		if(spend("medic_pack_count")){
			GameObject.FindGameObjectWithTag("Player").GetComponent<player_damage_controller>().use_medic_kit();
		}
	}

	public void air_strike_pressed(){
		if(spend("air_strike_count")){
			// An air strike calls explode on every humvee_controller. Helicopters and lions are
			// untouched.
			humvee_controller[] all = FindObjectsOfType(typeof(humvee_controller)) as humvee_controller[];
			foreach(humvee_controller one in all){
				one.explode();
			}
		}
	}

	/// <summary>
	/// A missing or zero count returns false without saving. Otherwise the count drops by one and
	/// both labels are rewritten.
	/// </summary>
	bool spend(string key){
		int count = PlayerPrefs.GetInt(key);
		if(count <= 0){
			return false;
		}
		PlayerPrefs.SetInt(key, count - 1);
		calculate_variable_values();
		return true;
	}
}
