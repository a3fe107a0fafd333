/*
 * Handles purchase results and tracks the loaded scene. ads_purchased_CB saves the ad flags and
 * disables every can_enable object. The coin callbacks add the chosen nec_selection coins_count
 * entry to the saved total_coins and notify the display for scene 0 or 1. Awake sets
 * should_show_ads from the saved ads_bought flag.
 */
using UnityEngine;
using UnityEngine.UI;
public class purchase_succeeded : MonoBehaviour {
	int scene_no;
	public static bool should_show_ads;
	/// <summary>
	/// scene_no stays 0 until this runs, which selects the main-camera branch below.
	/// </summary>
	void OnLevelWasLoaded(int level){
		scene_no = level;
	}
	void Awake(){		
		set_ads_playerprefs();
		check_should_show_ads();
	}
	// Use this for initialization
	void Start () {
	}
	public void ads_purchased_CB(){
		PlayerPrefs.SetInt("ads_removed",1);
		PlayerPrefs.SetInt("ads_bought",1);
		ads_calling.ads_removed = true;
		should_show_ads = false;
		can_enable[] buttons = FindObjectsOfType(typeof(can_enable)) as can_enable[];
		foreach(can_enable button in buttons){
			button.disable_obj();
		}
	}
	public void coins1PurchaseSuccessCb(){
		add_pack_coins(0);
	}
	public void coins2PurchaseSuccessCb() {
		add_pack_coins(1);
	}
	public void coins3PurchaseSuccessCb() {
		add_pack_coins(2);
	}
	public void coins4PurchaseSuccessCb() {
		add_pack_coins(3);
	}
	void add_pack_coins(int pack){
		nec_selection packs = FindObjectOfType(typeof(nec_selection)) as nec_selection;
		set_coins_value(packs.coins_count[pack]);
	}
	public void set_coins_value(int value){
			// A missing key reads as 0; for example, 150 saved plus a 100-coin pack saves 250.
			int total_coins = PlayerPrefs.GetInt("total_coins");
			total_coins = total_coins + value;
			PlayerPrefs.SetInt("total_coins",total_coins);
			switch(scene_no){
				case 0:
					//check if main camera is active
					if(Camera.main!=null){
						Camera.main.SendMessage("coins_increased");
					}else{
						print("Camera not found");
					}
					break;
				case 1:
					if(GameObject.FindGameObjectWithTag("ingamegui")!=null){
						GameObject gui_obj = GameObject.FindGameObjectWithTag("ingamegui");
						gui_obj.SendMessage("coins_increased");
					}
					break;
			}
	}
	public void set_ads_playerprefs(){
		if(!PlayerPrefs.HasKey("ads_bought")){
			PlayerPrefs.SetInt("ads_bought",0);
		}
	}
	public void check_should_show_ads(){
		if(PlayerPrefs.GetInt("ads_bought")==1){
			should_show_ads = false;
		}else{
			should_show_ads = true;
		}
	}
}
