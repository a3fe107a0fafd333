/*
 * Tracks the player's damage as a running total, where 100 means death. make_damage adds damage
 * only while can_damage is set, then blocks further hits until the healed coroutine reopens them
 * after healed_time. A hit of 12 or more cancels that wait. Every change is reported to the
 * in-game GUI through show_damage.
 */
using UnityEngine;
using System.Collections;

public class player_damage_controller : MonoBehaviour {
	
	private float overall_damage ;
	private bool can_damage ;
	private bool is_player_dead ;
	private float r, g, b ;
	
	public GUITexture damage_shower_texture ;
	GameObject gui_obj ;
	
	private int level_no = 0 ;
	private float healed_time ;
	private Coroutine healing_routine ;
	
	void Start(){
		int armour_selected = PlayerPrefs.GetInt("armour_selected", -1) ;
		if(armour_selected != -1){
			// A selected armour starts the total below zero; for example, armour 2 gives -140, so
			// more damage is absorbed. One shield of that type is used up and the selection is
			// cleared.
			overall_damage = -(100 + (armour_selected * 20)) ;
			int shield_counts = PlayerPrefs.GetInt("shield_"+ armour_selected.ToString()) ;
			shield_counts-- ;
			if(shield_counts >= 0){
				PlayerPrefs.SetInt("shield_"	+ armour_selected.ToString(), shield_counts) ;
			}else{
				PlayerPrefs.SetInt("shield_"	+ armour_selected.ToString(), 0) ;
			}
			PlayerPrefs.SetInt("armour_selected", -1) ;
		}else{
			overall_damage = 0.0f ;
		}
		can_damage = true ;
		if(damage_shower_texture != null){
			damage_shower_texture.enabled = false ;
			r= damage_shower_texture.color.r;
			g= damage_shower_texture.color.g;
			b= damage_shower_texture.color.b;
		}
		if(GameObject.FindGameObjectWithTag("ingamegui") != null){
			gui_obj = GameObject.FindGameObjectWithTag("ingamegui");
		}
		
		level_no = GameManager.level_no ;
		// For example, level 4 gives 1.0 second. The window is clamped between 0.5 and 1.2
		// seconds.
		healed_time = 1.2f - (level_no * 0.05f) ;
		healed_time = Mathf.Clamp(healed_time, 0.5f, 1.2f) ;
		
		show_damage() ;
	}
	void Update(){
		if(!can_damage && (damage_shower_texture!=null) && !is_player_dead){
			// While hits are blocked, the overlay's alpha moves 5% of the way toward zero each
			// frame.
			damage_shower_texture.color = new Vector4(r,g,b,Mathf.Lerp(damage_shower_texture.color.a, 0, 0.05f));
		}
	}
	public void make_damage(float current_damage){
		if(current_damage >= 12.0f){
			if(healing_routine != null){
				StopCoroutine(healing_routine);
				healing_routine = null ;
			}
			can_damage = true ;
			if(damage_shower_texture != null){
				damage_shower_texture.enabled = false ;
				damage_shower_texture.color = new Vector4(r,g,b,1);
			}
		}
		
		if(can_damage && !is_player_dead){
			can_damage = false ;
			overall_damage+=current_damage ;
			// Once the total reaches 100, the player is marked dead and the GUI is notified. From
			// then on, no further damage is accepted.
			if(overall_damage >= 100f){
				is_player_dead = true;
				if(GameObject.FindGameObjectWithTag("ingamegui") != null){
					GameObject gui = GameObject.FindGameObjectWithTag("ingamegui");
					gui.SendMessage("player_dead");
				}
				Camera.main.SendMessage("play_player_killed_sound", SendMessageOptions.DontRequireReceiver);
			}
			
			if(damage_shower_texture != null){
				damage_shower_texture.enabled = true ;
			}
			
			show_damage() ;	
			
			healing_routine = StartCoroutine(healed());
		}
	}
	
	
	public IEnumerator healed(){
		yield return new WaitForSeconds(healed_time) ;
		can_damage = true ;
		if(damage_shower_texture != null){
			damage_shower_texture.enabled = false ;
			damage_shower_texture.color = new Vector4(r,g,b,1);
		}
	}
	
	public void show_damage(){
		if(gui_obj != null){
			gui_obj.SendMessage("health_changes", (int)overall_damage);
		}
	}
	
	public void use_medic_kit(){
		// Resets the total to zero, which also drops any armour head start set in Start.
		overall_damage = 0.0f ;
		show_damage() ;
	}
}
