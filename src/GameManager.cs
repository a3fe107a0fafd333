/*
 * Decides when a level ends. After waves_completed is set, every sixth frame it checks two things:
 * that no enemy_soldier-tagged objects remain, and that the static destroyed counts, raised by
 * enemy scripts, reach this level's totals. If both hold, the level is won; player_dead ends it as
 * a loss instead. Either way, call_game_end sends game_is_ended with the result once, 0.4 seconds
 * later.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public static int level_no;
	public static int humvee_destroyed;
	public static int heli_destroyed;
	public static int soldier_killed;
	public static bool waves_completed;
	int counter;
	bool is_game_end;
	int max_humvee;
	int max_heli;
	[HideInInspector]
	public bool is_game_status;
	bool game_end_called;
	// Use this for initialization
	void Awake () {
		enemy_spawner spawner = GameObject.FindGameObjectWithTag("enemy_spawner").GetComponent<enemy_spawner>();
		// level_no must be a valid index into both spawner arrays; the totals are read once, here.
		max_humvee = spawner.number_of_humvees[level_no];
		max_heli = spawner.number_of_helis[level_no];
	}

	void Start () {
		humvee_destroyed =  0;
		heli_destroyed =  0;
		soldier_killed = 0;
		waves_completed = false;
		is_game_end = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(is_game_end){
			return;
		}
		if(waves_completed==false){
			return;
		}
		if(is_game_end){
			return;
		}
		counter++;
		if(counter>=6){
			counter = 0;
			GameObject[] remaining_enemy = GameObject.FindGameObjectsWithTag("enemy_soldier");
			if(remaining_enemy.Length<=0 && humvee_destroyed>=max_humvee && heli_destroyed>=max_heli){
				is_game_end = true;
				is_game_status = true;
				call_game_end();
			}else{
				
			}
		}
	}
	public void call_game_end(){
		// This stops a second send if both a win and a death happen.
		if(game_end_called == false){
			game_end_called = true;
			Invoke("send_msg_for_game_end", 0.4f);
		}
	}
	public void send_msg_for_game_end(){
		gameObject.SendMessage("game_is_ended",is_game_status);
	}
	public void player_dead(){
		// A death after the level has ended changes nothing, and a death stops the win check.
		if(is_game_end){
			return;
		}
		is_game_end = true;
		is_game_status = false;
		call_game_end();
	}
}
