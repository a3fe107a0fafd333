/*
 * Builds the chosen level and holds it paused behind a briefing screen. Awake instantiates the
 * environment for GameManager.level_no and spawns enemies at that environment's spawn points.
 * OnEnable finds the in-game GUI and freezes time. OnGUI draws the briefing until a tap or click
 * calls start_the_game, which restores time, switches the GUI to playing mode, starts its
 * fire-permission coroutine and disables this component.
 */
using UnityEngine;

public class game_starter : MonoBehaviour {

	private bool is_game_started ;
	private int level_no ;
	private InGameGUI gui_script ;
	private bool flag_is_active ;

	public enum generation_method {random, acc_to_env} ;
	public generation_method gen_selected = generation_method.random;

	public bool play_it_is = false ;

	public GUISkin skin;
	public GameObject[] prefabs_enemy_objs ;
	
	public GameObject [] env_array ;
	public Transform [] env_array_pos ;
	
	public Texture2D statement_bg ;
	public Rect statement_bgR ;
	
	public Rect state_labelR ;
	
	private const float WAIT_TIME = 0.01f;
	private float waitTimer = 0.0f;
	
	public Rect typeWrighterR ;
	
	private int currentIndex = 0;
	private int counter = 0;
	private string[] mission_statements ;
	
	public Rect start_briefing_labelR ;
	public GUIStyle touch_to_start ;
	public Rect touch_to_startR ;
	
	public Rect mission_labelR ;

	public GameObject gui_btns ;

	private float native_width = 1280 ;
	private float native_height = 800 ;

	private string wholeText = "Eliminate AAA units\nThreat Analysis:\nAnti Aircraft Guns" ;
	private string typewriterText = string.Empty;
	
	
	void Awake(){
		// When play_it_is is set, all the level selection and enemy spawning below is skipped.
		if(play_it_is){

			return ;
		}
		level_no = GameManager.level_no ;
		
		// Level 0 and any index not below env_array.Length both fall back to level 1. For example,
		// with five environments, level_no 5 becomes 1. The result is written back to GameManager.
		if(level_no == 0){
			level_no = 1 ;
			GameManager.level_no = level_no ;
		}

		if(level_no >= env_array.Length){
			Debug.Log("level number is greater than what we have made") ;
			level_no = 1 ;
			GameManager.level_no = level_no ;
		}

		GameManager.level_no = level_no ;
		
		if(env_array[level_no] != null){
			
			GameObject env_obj = Instantiate(env_array[level_no],env_array_pos[level_no].position,env_array_pos[level_no].rotation) as GameObject ;
			
			array_start_pos my_array_script = env_obj.GetComponent < array_start_pos >();

			// The environment's sequence setting decides how enemies are generated: random picks
			// any enemy prefab, while acc_to_env uses each level_elements entry as the prefab
			// index.
			if(my_array_script.seq_selected == array_start_pos.seq_of_enem.random){
				gen_selected = generation_method.random ;
			}else{
				gen_selected = generation_method.acc_to_env ;
			}
			
			int gen_no = Random.Range(0, prefabs_enemy_objs.Length);
			int spawn_point = 0	;
			// Each valid entry spawns one enemy at the next spawn point, wrapping back to the
			// first. For example, five entries over three points use points 0, 1, 2, 0, 1.
			// Out-of-range entries are only logged and do not advance the spawn point.
			foreach(int i in my_array_script.level_elements){
				if(i >= 0 && i < prefabs_enemy_objs.Length){

					if(gen_selected == generation_method.random){
						gen_no = Random.Range(0, prefabs_enemy_objs.Length);
					}else{
						gen_no = i ;
					}

					GameObject ins_obj = Instantiate(prefabs_enemy_objs[gen_no], my_array_script.array_enemy_pos[spawn_point].position, Quaternion.identity) as GameObject ;
					// Only entries equal to 0 receive their spawn point index through my_spawn_id.
					if(i == 0){
						ins_obj.SendMessage("my_spawn_id", spawn_point);
					}
					spawn_point++ ;
					if (spawn_point >= my_array_script.array_enemy_pos.Length){
						spawn_point = 0 ;
					}
				}else{
					Debug.Log("see your input regarding generation of the enemies") ;
				}
			}
			
		}
		
	}
	
	void OnEnable(){

		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent < InGameGUI >();
		gui_script.Mode = -1 ;

		if(!is_game_started){
			is_game_started = true ;
			Time.timeScale = 0.0f ;
		}
	}

	void Start () {

		gui_script.Mode = -1 ;

		mission_statements = new string[] {"level zero is selected"," 1"," 2", " 3"," 4"," 5"," 6"," 7"," 8"," 9"," 10"," 11"," 12"," 13"," 14"," 15"," 16"," 17"," 18"," 19"," 20"," 21"," 22"," 23"," 24"," 25"," 26"," 27"," 28"," 29"," 30" };
		flag_is_active = false ;
	}
	
	void Update () {
		
		if(!flag_is_active){
			flag_is_active = true ;
			if(gui_btns != null){
				gui_btns.SetActive(false)	;
			}
		}
	}
	
	void OnGUI () {

		// The GUI is laid out for 1280x800 and scaled to the screen. For example, on a 1920x1200
		// screen both factors are 1.5.
		float rx = Screen.width / native_width ;
		float ry = Screen.height / native_height ;

		GUI.matrix = Matrix4x4.TRS(new Vector3(0.0f,0.0f,0.0f), Quaternion.identity, new Vector3(rx, ry, 1.0f));

		GUI.DrawTexture(new Rect(0,0,1280,800), statement_bg );
		
		  if (Input.touchCount > 0 || Input.GetMouseButtonUp(0) || GUI.Button(touch_to_startR, "",touch_to_start)){
			// With touches present, the game starts only on a touch in the Ended phase, which also
			// plays the fire sound. A mouse release or button press starts it directly.
			if(Input.touchCount > 0){
				foreach(Touch touch in Input.touches){
					if(touch.phase == TouchPhase.Ended){
						start_the_game() ;
						Camera.main.SendMessage("play_open_fire_sound", SendMessageOptions.DontRequireReceiver);
					}
				}
			}else{
				start_the_game() ;
			}
		}

		if(level_no < mission_statements.Length){
			GUI.Label (start_briefing_labelR, '#' + mission_statements[level_no],skin.customStyles[1]) ;
		}else{
			GUI.Label (start_briefing_labelR, "level statement is not in the listing",skin.customStyles[1]) ;
		}
		
	}
		
	void start_the_game(){
		
		Time.timeScale = 1.0f ;
		gui_script.Mode = OperationMode.MODE_PLAYING ;

		if(gui_btns != null){
			gui_btns.SetActive(true)	;
		}
		StartCoroutine(gui_script.permit_to_fire()) ;
		this.enabled = false ;
	}
}
