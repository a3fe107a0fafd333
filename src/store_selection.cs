/*
 * Runs a store panel where coins saved in PlayerPrefs buy medic packs, air strikes or armour. Each
 * purchase reads the price and quantity from the clicked object's purchase_meta and writes the new
 * balances back. It then refreshes every show_values display through get_count_of_items. When a
 * Player or first_person object exists, showing the panel freezes time, and hiding it restores
 * time scale 1. A shortage of coins opens nec_panel and hands this panel to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class store_selection : MonoBehaviour
{
	public GameObject weapon_sel_panel;
	public GameObject nec_panel;
	public GameObject loading_panel;
	public Text total_coins_label;
	public GameObject header_panel;

	/// <summary>
	/// Set only at Start, when a Player- or first_person-tagged object exists. It picks the in-game
	/// branch for pausing, the play button and the back button.
	/// </summary>
	private bool is_game_play;
	private int total_coins;
	private int total_medi_pack;
	private int total_air_strike_pack;
	private int total_rocket_pack;
	private GameObject prev_panel;
	private GameObject prev_panel_1;
	public GameObject adv_panel;
	private int panel_to_activate;
	/// <summary>
	/// Parallel arrays: one index selects a pane and its matching button together in
	/// button_item_clicked and open_store_panel_no.
	/// </summary>
	public GameObject[] store_item = new GameObject[4];
	public GameObject[] store_item_button = new GameObject[4];

	void Start ()
	{
		// Hides every pane and button, so none shows until one is chosen.
		foreach(GameObject t in store_item){
			t.SetActive(false);
		}

		foreach(GameObject t in store_item_button){
			t.SetActive(false);
		}
		
		set_player_prefs ();

		if (GameObject.FindGameObjectWithTag ("Player") != null) {
			is_game_play = true;
		} else if (GameObject.FindGameObjectWithTag ("first_person") != null) {
			is_game_play = true;
		}

		get_count_of_items ();

		// Pauses here as well, because on the first activation OnEnable runs before Start, while
		// is_game_play is still false.
		if (is_game_play) {
			Time.timeScale = 0f;		
		}
	}

	void OnEnable() {
		if (is_game_play) {
			Time.timeScale = 0f;		
		}
		get_count_of_items ();
	}

	/// <summary>
	/// Time scale is restored whenever the panel hides, including in menus where it was never
	/// paused.
	/// </summary>
	void OnDisable()
	{
		Time.timeScale = 1f;
	}

	/// <summary>
	/// In gameplay the loader gets start_loading_loaded. In menus, any running tutorial is switched
	/// off, the header is hidden, and the loader is sent start_loading with "1".
	/// </summary>
	public void play_btn_pressed(){
	
		if (is_game_play) {
			gameObject.SetActive(false);
			loading_panel.SetActive(true);
			loading_panel.SendMessage("start_loading_loaded");
				
		} else {
			if(Tutorial_Manager.is_tut_running == 1){
				PlayerPrefs.SetInt("Tutorial_Running",0);
				GameObject.Find("tutorial_manager").GetComponent<Tutorial_Manager>().AllOff();		
			}
			header_panel.SetActive(false);
			loading_panel.SetActive(true);
			loading_panel.SendMessage("start_loading","1");
			gameObject.SetActive(false);
		}

		// The click sound goes to the main camera, or else to the first_person_cam object; a
		// missing receiver raises no error.
		if (Camera.main) {
						Camera.main.SendMessage ("play_click_sound", SendMessageOptions.DontRequireReceiver);
				} else if (GameObject.FindGameObjectWithTag ("first_person_cam")) {
			GameObject.FindGameObjectWithTag("first_person_cam").SendMessage("play_click_sound", SendMessageOptions.DontRequireReceiver);
				}
	}
		
	/// <summary>
	/// Example: with 100 coins and a meta price of 30 for 2 items, the balance drops to 70 and the
	/// medic count rises by 2. The count added to is the one loaded by the last get_count_of_items.
	/// </summary>
	public void buy_medic_pack(GameObject obj_clicked){
		total_coins = PlayerPrefs.GetInt ("total_coins");
		purchase_meta meta = obj_clicked.GetComponent<purchase_meta> ();
		int items_to_buy = meta.number_of_items;
		int req_coins = meta.price;
		
		// A balance equal to the price is enough to buy.
		if (total_coins >= req_coins) {
			total_coins = total_coins - req_coins;
			PlayerPrefs.SetInt ("total_coins", total_coins);
			
			total_medi_pack = total_medi_pack + items_to_buy;
			PlayerPrefs.SetInt ("medic_pack_count",total_medi_pack);
			get_count_of_items();
			show_values_function ();
			
			
		} else {
			// On a shortage, nec_panel is shown and told which panel to return to.
			nec_panel.SetActive(true);
			nec_panel.SendMessage("set_prev_panel",gameObject);
		}

		if (Camera.main) {
						Camera.main.SendMessage ("play_click_sound", SendMessageOptions.DontRequireReceiver);
				} else if (GameObject.FindGameObjectWithTag ("first_person_cam")) {
			GameObject.FindGameObjectWithTag("first_person_cam").SendMessage("play_click_sound", SendMessageOptions.DontRequireReceiver);
				}
	}
	
	/// <summary>
	/// Same flow as buy_medic_pack, applied to the air_strike_count key.
	/// </summary>
	public void buy_air_strike_pack(GameObject obj_clicked){
		total_coins = PlayerPrefs.GetInt ("total_coins");
		purchase_meta meta = obj_clicked.GetComponent<purchase_meta> ();
		int items_to_buy = meta.number_of_items;
		int req_coins = meta.price;
		
		if (total_coins >= req_coins) {
			total_coins = total_coins - req_coins;
			PlayerPrefs.SetInt ("total_coins", total_coins);
			
			total_air_strike_pack = total_air_strike_pack + items_to_buy;
			PlayerPrefs.SetInt ("air_strike_count",total_air_strike_pack);
			get_count_of_items();
			show_values_function ();
			
			
		} else {
			nec_panel.SetActive(true);
			nec_panel.SendMessage("set_prev_panel",gameObject);

		}

		if (Camera.main) {
						Camera.main.SendMessage ("play_click_sound", SendMessageOptions.DontRequireReceiver);
				} else if (GameObject.FindGameObjectWithTag ("first_person_cam")) {
			GameObject.FindGameObjectWithTag("first_person_cam").SendMessage("play_click_sound", SendMessageOptions.DontRequireReceiver);
				}
	}
	
	/// <summary>
	/// Only the price is read from the meta. A purchase saves armour_selected as 0 and
	/// armour_equipped as 1, whatever number_of_items holds.
	/// </summary>
	public void buy_armour_pack(GameObject obj_clicked){
		total_coins = PlayerPrefs.GetInt ("total_coins");
		show_values_function ();
		purchase_meta meta = obj_clicked.GetComponent<purchase_meta> ();
		int armour_to_buy = 0;
		int req_coins = meta.price;
		
		if (total_coins >= req_coins) {
			total_coins = total_coins -req_coins;
			PlayerPrefs.SetInt("total_coins",total_coins);
			PlayerPrefs.SetInt("armour_selected",armour_to_buy);
			PlayerPrefs.SetInt("armour_equipped",1);
			get_count_of_items();
		} else {
			nec_panel.SetActive(true);
			nec_panel.SendMessage("set_prev_panel",gameObject);

		}
		
		if (Camera.main) {
			Camera.main.SendMessage ("play_click_sound", SendMessageOptions.DontRequireReceiver);
		} else if (GameObject.FindGameObjectWithTag ("first_person_cam")) {
			GameObject.FindGameObjectWithTag("first_person_cam").SendMessage("play_click_sound", SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// In menus, going back also hides adv_panel and shows weapon_sel_panel. In gameplay it only
	/// hides this panel, whose OnDisable resumes time.
	/// </summary>
	public void back_pressed(){
		if (is_game_play) {
			gameObject.SetActive (false);
		} else {
			adv_panel.SetActive (false);
			weapon_sel_panel.SetActive (true);
			gameObject.SetActive (false);
		}
		
		if (Camera.main) {
			Camera.main.SendMessage ("play_click_sound", SendMessageOptions.DontRequireReceiver);
		} else if (GameObject.FindGameObjectWithTag ("first_person_cam")) {
			GameObject.FindGameObjectWithTag("first_person_cam").SendMessage("play_click_sound", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void back_simple(){
		gameObject.SetActive(false);
		
	}

	/// <summary>
	/// Reloads the counts from PlayerPrefs, where a missing key reads as 0, and refreshes every
	/// show_values in the scene. During gameplay it also has the store_item_controller recompute
	/// its values.
	/// </summary>
	public void get_count_of_items(){
		total_coins = PlayerPrefs.GetInt ("total_coins");
		total_medi_pack = PlayerPrefs.GetInt ("medic_pack_count");
		total_air_strike_pack = PlayerPrefs.GetInt ("air_strike_count");
		total_rocket_pack = PlayerPrefs.GetInt ("rocket_count");
		
		show_values[] display_val = FindObjectsOfType(typeof(show_values)) as show_values[];
		foreach(show_values val in display_val)
		{
			val.show();
		}

		if (is_game_play) {
			// Gameplay scenes must contain a store_item_controller, since the result is used
			// without a check.
			store_item_controller item_controller = FindObjectOfType(typeof(store_item_controller)) as store_item_controller;
			item_controller.calculate_variable_values();
			
		}

	}
	
	public void set_prev_panel(GameObject obj){
		prev_panel = obj;
	}

	public void set_prev_1_panel(GameObject obj){
		prev_panel_1 = obj;
	}
	
	public void prev_panel_store(GameObject obj){
		prev_panel = obj;
		gameObject.SetActive(false);
	}

	public void prev_panel_1_store(GameObject obj){
		prev_panel_1 = obj;
		gameObject.SetActive(false);
	}

	void set_player_prefs(){
	}

	public void open_nec_panel(){
		if (!nec_panel.activeSelf) {
			nec_panel.SetActive (true);		
		}
	}

	/// <summary>
	/// no must be a valid index into both arrays. Everything is hidden first, so only the chosen
	/// pane and its button stay active.
	/// </summary>
	public void button_item_clicked(int no){
		
		foreach(GameObject t in store_item){
			t.SetActive(false);
		}

		foreach(GameObject t in store_item_button){
			t.SetActive(false);
		}

		store_item [no].SetActive (true);
		store_item_button [no].SetActive (true);
	}
	
	public void show_values_function(){
		show_values[] display_val = FindObjectsOfType(typeof(show_values)) as show_values[];
		foreach(show_values val in display_val)
		{
			val.show();
		}
	}
	
	/// <summary>
	/// Same as button_item_clicked, but also remembers the index in panel_to_activate.
	/// </summary>
	public void open_store_panel_no(int no){
		panel_to_activate = no;

		
		foreach(GameObject t in store_item){
			t.SetActive(false);
		}
		
		foreach(GameObject t in store_item_button){
			t.SetActive(false);
		}
		
		store_item [panel_to_activate].SetActive (true);
		store_item_button [panel_to_activate].SetActive (true);
	}
	
	public void header_off(){
		gameObject.SetActive(false);
	}
}
