using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The level's screen state, on the "ingamegui" object with GameManager and store: play mode, the
/// player's health, and the win or lose panel. A win saves the progress: next level unlocked, the
/// level's coins added and its stars kept at their best.
/// </summary>
public class InGameGUI : MonoBehaviour {
	[HideInInspector]
	public int Mode = -1;
	[HideInInspector]
	public bool can_fire;
	public int level_coins = 50;
	public float fire_delay = 0.5f;
	public Text health_text;
	public GameObject win_panel;
	public GameObject lose_panel;

	int health = 100;
	bool is_won;
	bool coins_doubled;

	/// <summary>
	/// Started when the briefing closes, so the tap that closed it does not also fire.
	/// </summary>
	public IEnumerator permit_to_fire(){
		yield return new WaitForSeconds(fire_delay);
		can_fire = true;
	}

	public void health_changes(int damage){
		health = 100 - damage;
		if(health_text != null){
			health_text.text = health.ToString();
		}
	}

	public void coins_increased(){
		show_values[] all = FindObjectsOfType(typeof(show_values)) as show_values[];
		foreach(show_values one in all){
			one.show();
		}
	}

	public void game_is_ended(bool won){
		Mode = -1;
		can_fire = false;
		is_won = won;
		PlayerPrefs.SetInt("Playing_first_time", 0);
		if(won){
			win_panel.SetActive(true);
			save_progress();
		}else{
			lose_panel.SetActive(true);
		}
	}

	/// <summary>
	/// n is the level's place in play order: mission 1, level 3 (level_no 23) is level 13.
	/// Stars: 3 with 70 health or more left, 2 with 40 or more, else 1.
	/// </summary>
	void save_progress(){
		int mission = (GameManager.level_no - 1) / 20;
		int n = GameManager.level_no - mission * 20 + mission * mission_sel_locking.levels_in_mission;
		PlayerPrefs.SetInt("levels_unlocked", Mathf.Max(PlayerPrefs.GetInt("levels_unlocked"), n + 1));
		add_level_coins();

		string key = "stars_value" + ((n - 1) / 30 + 1);
		char[] stars = PlayerPrefs.GetString(key, new string('0', 31)).ToCharArray();
		int index = (n - 1) % 30 + 1;
		char earned = health >= 70 ? '3' : (health >= 40 ? '2' : '1');
		if(earned > stars[index]){
			stars[index] = earned;
		}
		PlayerPrefs.SetString(key, new string(stars));
	}

	void add_level_coins(){
		PlayerPrefs.SetInt("total_coins", PlayerPrefs.GetInt("total_coins") + level_coins);
		coins_increased();
	}

	/// <summary>
	/// The rewarded ad's prize: the won level's coins once more, once.
	/// </summary>
	public void double_the_coins(){
		if(is_won && !coins_doubled){
			coins_doubled = true;
			add_level_coins();
		}
	}

	public void next_level_pressed(){
		GameManager.level_no++;
		retry_pressed();
	}

	public void retry_pressed(){
		GameManager1.make_weapon_selection = true;
		Application.LoadLevel(0);
	}

	public void menu_pressed(){
		Application.LoadLevel(0);
	}
}
