/*
 * Runs the main menu scene. Each public method is a button handler that switches which panels are
 * active, sends Click to Camera.main and tells banner_obj about the screen change. Start first
 * fills in any missing PlayerPrefs defaults. It then copies the stored mute choices into
 * GameManager1's static flags and either shows the main menu or jumps straight to weapon
 * selection. The player moves from the main menu to mission selection, then level selection, then
 * weapon selection, with mission_no and the combined level number passed on through static fields.
 * While Tutorial_Manager.is_tut_running is 1, most steps also advance the tutorial, and ads,
 * purchases and ad removal are requested by SendMessage to the object tagged ads_obj.
 */
using UnityEngine;

public class main_menu_1 : MonoBehaviour
{ 
    public GameObject banner_obj;
    public GameObject robots_obj;
    /// <summary>
    /// The mute flags mirror the Music and Sound preferences, where the stored string "yes" means
    /// muted, not enabled.
    /// </summary>
    private bool isMusicMute;
   private bool isSoundMute;
   
    public GameObject level_selection_panel;
	public GameObject setting_menu_panel;
	public GameObject main_menu_panel;
	public GameObject mission_selection_panel;
	public GameObject Weapon_Selection;
	public GameObject rate_us_panel;
	public GameObject header_panel;
	public GameObject store_panel;
	public GameObject store_penel_play;
	public GameObject nec_panel;
   
    private int level_no;
	private int current_weapon = -1;
	private int levels_unlocked = 1;
	/// <summary>
	/// This is static so the chosen mission survives a scene reload and can be read from other
	/// scripts. level_btn_pressed uses it to offset level numbers.
	/// </summary>
	public static int mission_no = 0;
	private GameObject ads_obj;
	
 /// <summary>
 /// These objects are hidden whenever the player leaves the main menu for missions or settings.
 /// </summary>
 public GameObject[] anim;
 
 private bool once;
	
	 public GameObject want_to_rate ;
	
    public GameObject[] settings_music_btn;
    public GameObject[] settings_sound_btn;
    private Color default_color;
    
    public GameObject main_menu_item;
    
    private void Awake(){
    
    // This is reset in Awake, before any Start in the scene runs, each time the menu scene loads.
    game_data.is_game_end = false;
    
    }
    private void Start()
    {
        // Defaults must be in place before anything below reads PlayerPrefs. Keys that already
        // exist keep their saved values.
        set_player_prefs();
        // Any value other than "yes", or no key at all, leaves music on.
        if (PlayerPrefs.GetString("Music") == "yes") 
        {
            isMusicMute = true;
        }   else {
            isMusicMute = false;
        }
        
      
        if (PlayerPrefs.GetString("Sound") == "yes") 
        {
            isSoundMute = true;
        } else {
            isSoundMute = false;
        }
        // Copies the stored choices into the static flags that other scripts read, so muting
        // carries over between sessions.
        GameManager1.isMusicMute = isMusicMute;
        GameManager1.isSoundMute = isSoundMute;
        
       
        // Only the first launch stores 1, so later launches keep the saved progress.
        if(!PlayerPrefs.HasKey("levels_unlocked")){
            PlayerPrefs.SetInt ("levels_unlocked", 1);
        }
        
          if(!PlayerPrefs.HasKey("yes_no_rate_us")){
            PlayerPrefs.SetInt ("yes_no_rate_us", 1);
        }
        
        // This is written on every launch and overwrites any earlier value.
        PlayerPrefs.SetString ("like_game", "yes");
        
        levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");

		// When this flag is set, the menu opens directly on weapon selection. It is cleared at
		// once, so the next visit opens the normal main menu.
		if (GameManager1.make_weapon_selection) {
			GameManager1.make_weapon_selection = false;
			main_menu_panel.SetActive (false);
			main_menu_item.SetActive (false);
			// Ads show only in a dev_release build once Playing_first_time is 0. set_player_prefs
			// stores 1 on a fresh install, so no ads show until that value is changed to 0.
			if (read_date.dev_release && PlayerPrefs.GetInt ("Playing_first_time", 0) == 0) {
               
                show_ads();
            }
			Weapon_Selection.SetActive (true);
		} else {
		
		
		}

		// ads_obj stays null when no tagged object exists, and in that case show_ads does nothing.
		if (GameObject.FindGameObjectWithTag ("ads_obj") != null) {
			ads_obj =  GameObject.FindGameObjectWithTag ("ads_obj");
		
		}
		
        // Keeps the screen awake and fixes the orientation to landscape while the menu is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        // Refreshes every coin, star and item counter now that the defaults are in place.
        show_values[] all = FindObjectsOfType (typeof(show_values)) as show_values[];
        foreach (show_values one in all) {
            one.show ();
        }
        banner_obj.SetActive(true);
        // RequireReceiver makes Unity log an error if no component on banner_obj has a
        // screen_change method. Every handler repeats this activate-and-notify pair.
        banner_obj.SendMessage("screen_change",SendMessageOptions.RequireReceiver);
    }

    //--------------- buttons---------------------
    public void play_btn_presssed()
    {
        
        banner_obj.SetActive(true);
        banner_obj.SendMessage("screen_change" , SendMessageOptions.RequireReceiver);
        
        // GameObject.Find returns null when no object is named tutorial_manager, so that object
        // must be in the scene whenever the tutorial flag is 1.
        if(Tutorial_Manager.is_tut_running == 1){
            
            GameObject.Find ("tutorial_manager").GetComponent<Tutorial_Manager>().TurnMissionToLevelSelectionsOn();
            
          }
          
        main_menu_panel.SetActive (false);
         main_menu_item.SetActive (false);
        mission_selection_panel.SetActive (true);
        header_panel.SetActive (true);
        
        // SendMessage defaults to requiring a receiver, so a component on the main camera must
        // handle Click.
        Camera.main.SendMessage ("Click");
        
        if(anim.Length > 0){
        foreach(GameObject one in anim){
            one.SetActive(false);
        
        }
        }
    }
//------------------------

public void setting_btn_pressed(){
    
     banner_obj.SetActive(true);
    banner_obj.SendMessage("screen_change" , SendMessageOptions.RequireReceiver);
    
      if(Tutorial_Manager.is_tut_running == 1){
            
            // Advances the tutorial from the settings step before the settings panel opens.
            GameObject.Find ("tutorial_manager").GetComponent<Tutorial_Manager>().TurnSettingsToMaioOn();
          }
    
    main_menu_panel.SetActive (false);
    main_menu_item.SetActive (false);
    
     // This uses the same ad check as the other screens: a dev_release build with
     // Playing_first_time set to 0.
     if (read_date.dev_release && PlayerPrefs.GetInt ("Playing_first_time", 0) == 0) {
                show_ads();

			}
    setting_menu_panel.SetActive(true);

 	Camera.main.SendMessage ("Click");
 	
 	if(anim.Length > 0){
        foreach(GameObject one in anim){
            one.SetActive(false);
        
        }
        }
}
//------------------------

	public void exit(){


		if (read_date.dev_release && PlayerPrefs.GetInt ("Playing_first_time", 0) == 0) {
            		
			show_ads ();
		}
		

		// Opens the rate-us panel instead of closing the app; quit is the method that actually
		// exits.
		rate_us_panel.SetActive(true);
		Camera.main.SendMessage ("Click");


	               }
	               
	 public void rate_us_btn_pressed(){
	 
	 banner_obj.SetActive(true);
	 banner_obj.SendMessage("screen_change" , SendMessageOptions.RequireReceiver);
	
	 
	 // Records that the rate link was opened. set_player_prefs fills this flag with 0 on first
	 // launch.
	 PlayerPrefs.SetInt("rate_us_pressed" ,1);
	 Application.OpenURL (links.rate_us_link);
	 Camera.main.SendMessage ("Click");
	
	               }
	               
	               
	  public void more_game_pressed()
	  {
	  
	  Application.OpenURL (links.more_games_link);
	  
	  Camera.main.SendMessage ("Click");
	  
	  }  
	               
//-------------------------
public void mission_btn_pressed(int mission_pressed){
        banner_obj.SetActive(true);
         banner_obj.SendMessage("screen_change" , SendMessageOptions.RequireReceiver);
         
           if(Tutorial_Manager.is_tut_running == 1){
            
            GameObject.Find ("tutorial_manager").GetComponent<Tutorial_Manager>().TurnLevelSelectionToPlayerSelectionsOn();
          }
         
        // The index comes from the button's inspector argument and stays in the static field for
        // level_btn_pressed to read.
        mission_no = mission_pressed;
        mission_selection_panel.SetActive (false);
        level_selection_panel.SetActive(true);
       Camera.main.SendMessage ("Click");
       
    }
    //----------
     public void back_of_mission_pressed(){
        banner_obj.SetActive(true);
        banner_obj.SendMessage("screen_change" , SendMessageOptions.RequireReceiver);
        
        main_menu_panel.SetActive (true);
          main_menu_item.SetActive (true);
        mission_selection_panel.SetActive (false);
        
        Camera.main.SendMessage ("Click");
       
    }
    
    //----------------
    
     public void level_btn_pressed(int level_no_pressed)
         {
         
         banner_obj.SetActive(true);
         banner_obj.SendMessage("screen_change" , SendMessageOptions.RequireReceiver);
         
          if(Tutorial_Manager.is_tut_running == 1){
            
            GameObject.Find ("tutorial_manager").GetComponent<Tutorial_Manager>().TurnPlayerSelectionsToStoreOn();
          }
         
         	level_no = level_no_pressed;
          // Each mission covers 20 level numbers. For example, mission 1 with button 3 gives 3 + 1
          // * 20 = 23, which goes to GameManager.level_no.
          level_no = level_no + mission_no * 20;
         GameManager.level_no = level_no;
         level_selection_panel.SetActive (false);
         if (read_date.dev_release && PlayerPrefs.GetInt ("Playing_first_time", 0) == 0) {
                show_ads();

			}
         Weapon_Selection.SetActive (true);
         Camera.main.SendMessage ("Click");
         }
    //-----------
     public void back_of_level_selection_pressed(){
        banner_obj.SetActive(true);
        banner_obj.SendMessage("screen_change" , SendMessageOptions.RequireReceiver);
   
        level_selection_panel.SetActive (false);
        mission_selection_panel.SetActive (true);
        
        Camera.main.SendMessage ("Click");
    }

	//----------
	
    public void music_clicked(GameObject button_clicked)
    {
        // Flips the mute state. Unmuted becomes muted and stores "yes"; muted becomes unmuted and
        // stores "no". The field, the preference and GameManager1 are updated together.
        if (!isMusicMute)
        {
             Camera.main.SendMessage ("Click");
            isMusicMute = true;
            PlayerPrefs.SetString("Music" , "yes");
            GameManager1.isMusicMute = true;
            
        }
        else
        {

             Camera.main.SendMessage ("Click");
            isMusicMute = false;
            PlayerPrefs.SetString("Music" , "no");
            GameManager1.isMusicMute = false;

        }
        
        // sprite_switch.sprite_swap chooses its image from the Music key, so it must run after the
        // key is written above.
        button_clicked.SendMessage ("sprite_swap");
    }
//-------------


    public void sound_clicked(GameObject sound_btnClicked)
    {
         if (!isSoundMute)
        {
         Camera.main.SendMessage ("Click");
            isSoundMute = true;
            PlayerPrefs.SetString("Sound" , "yes");
            GameManager1.isSoundMute = true;

        }
        else
        {
            
             Camera.main.SendMessage ("Click");
            isSoundMute = false;
            PlayerPrefs.SetString("Sound" , "no");
            GameManager1.isSoundMute = false;
        }
        
          // sprite_swap2 reads the Sound key, which was just written, so the button image matches
          // the new state.
          sound_btnClicked.SendMessage ("sprite_swap2");
        
    }    
    
//-------------
public void back_of_setting_pressed(){
       banner_obj.SetActive(true);
        banner_obj.SendMessage("screen_change" , SendMessageOptions.RequireReceiver);
       
         if(Tutorial_Manager.is_tut_running == 1){
            
            // Advances the tutorial from settings back toward mission selection as the main menu
            // returns.
            GameObject.Find ("tutorial_manager").GetComponent<Tutorial_Manager>().TurnMainToMissionSelectionsOn();
          }
          
        setting_menu_panel.SetActive (false);
         main_menu_panel.SetActive (true);
          main_menu_item.SetActive (true);
        Camera.main.SendMessage ("Click");
    }
    //-----------------------------------
    
     public void show_ads(){
 
 // Does nothing when no object tagged ads_obj was found.
 if(ads_obj != null){
 ads_obj.SendMessage("start_ad");
 }
 
 }
 
 
 //-----------------------------------
 
 
 public void open_more_games1(){
 
 Application.OpenURL (links.more_games_link);
 }
 
 //-----------------------------------
 
 public void store_open(){
     banner_obj.SetActive(true);
      banner_obj.SendMessage("screen_change" , SendMessageOptions.RequireReceiver);
      
    
    
    // Opens the play store panel only when neither store panel is already showing; otherwise this
    // call only refreshes the banner.
    if(!store_penel_play.activeSelf && !store_panel.activeSelf){
    
     store_penel_play.SetActive(true);
        main_menu_item.SetActive (false);
    
    }
     
 
 }
 
 
 
//------------------
	public void show_pop_up(){
	
		this.rate_us_panel.SetActive(true);
	}

	public void quit(){
		Application.Quit();
	}

	public void exit_rate(){
	
    
    if (read_date.dev_release && PlayerPrefs.GetInt ("Playing_first_time", 0) == 0) {
				show_ads ();
			}
			
	// The rate-us pop-up opens whatever value rate_us_pressed holds. show_ads runs first under the
	// same check as the other screens.
	if(PlayerPrefs.GetInt ("rate_us_pressed" , 0) == 0){
		
		show_pop_up();
	    }else{
	        show_pop_up();
	    } 
	    
	}
	
	

	public void yes_or_no(int answer){

		// An answer of 1 hides the question, stores 1 and opens the rate-us pop-up. An answer of 0
		// hides it and stores 0. Any other value does nothing.
		if(answer ==1){

			want_to_rate.SetActive(false);
			PlayerPrefs.SetInt("yes_no_rate_us" , 1);
			show_pop_up();
			
		}else if(answer ==0){
			
			
			want_to_rate.SetActive(false);
				PlayerPrefs.SetInt("yes_no_rate_us" , 0);
			
		}
		
	
	
	}
	
	public void nec_open(){
	banner_obj.SetActive(true);
	banner_obj.SendMessage("screen_change" , SendMessageOptions.RequireReceiver);
	
	  // Only shows the panel; simple_back_nec hides it again.
	  if(!nec_panel.activeSelf){
      nec_panel.SetActive(true);
      
      }
	}
	
	public void share_game(){
	
	// FindObjectOfType returns null when the scene has no Share component, so one must exist or
	// the next line throws.
	Share	 share = FindObjectOfType(typeof(Share)) as  Share;
		share.share_game();
	}
	
	public void privacy(){
	
		Application.OpenURL (links.privacy_link);
	}
	
public void remove_adds(){
// Tries the tag lookup again in case Start found no tagged object.
if(ads_obj == null){
        ads_obj =  GameObject.FindGameObjectWithTag ("ads_obj");
        }
        if(ads_obj != null) {
        
        ads_obj.SendMessage("buy_remove_ads");
        
        }
    }
    
    public void Fb_open() {
		Application.OpenURL (links.fb_link);
	}
//------------
    void set_player_prefs()
    {
        // Each default is written only when its key is missing: sensitivity 0.5, first-play flag
        // 1, 10 coins, 3 air strikes, 2 medic packs, tutorial 0 and rate flag 0.
        if (!PlayerPrefs.HasKey ("sen_value")) {
            PlayerPrefs.SetFloat ("sen_value" , .5f);
        }

          if (!PlayerPrefs.HasKey ("Playing_first_time")) {
            PlayerPrefs.SetInt ("Playing_first_time" , 1);
        }

        if (!PlayerPrefs.HasKey ("total_coins")) {
            PlayerPrefs.SetInt("total_coins", 10);
        }
        if (!PlayerPrefs.HasKey ("air_strike_count")) {
            PlayerPrefs.SetInt ("air_strike_count", 3);        
        }       
        if (!PlayerPrefs.HasKey ("medic_pack_count")) {
            PlayerPrefs.SetInt ("medic_pack_count", 2);        
        }       
        if (!PlayerPrefs.HasKey ("tut")) {
            PlayerPrefs.SetInt ("tut", 0);        
        }       
        if (!PlayerPrefs.HasKey ("rate_us_pressed")) {
            PlayerPrefs.SetInt ("rate_us_pressed", 0);        
        }       
        // show_values.cal_stars reads 31 characters of each of the three star strings.
        for (int i = 1; i <= 3; i++) {
            if (!PlayerPrefs.HasKey ("stars_value" + i)) {
                // The keys are stars_value1 to stars_value3, and each starts as '0' characters,
                // meaning no stars earned yet.
                PlayerPrefs.SetString ("stars_value" + i, new string ('0', 31));
            }
        }
			

            // Refreshes the counters with the new defaults. Start repeats this refresh after
            // setting up the menu.
            show_values [] all = FindObjectsOfType (typeof(show_values)) as show_values []; 
            
            foreach(show_values one in all){
            one.show();
            }
	
	
    }
    
    
    /// <summary>
    /// Closes the store opened by store_open and shows again the main menu items it hid.
    /// </summary>
    public void simple_back_store(){
    store_penel_play.SetActive(false);
    main_menu_item.SetActive (true);
    }
    
     public void simple_back_nec(){
    nec_panel.SetActive(false);
    }

    // purchase_succeeded sends this to the menu's camera after coins are bought.
    public void coins_increased(){
        show_values[] all = FindObjectsOfType (typeof(show_values)) as show_values[];
        foreach (show_values one in all) {
            one.show ();
        }
    }


}
