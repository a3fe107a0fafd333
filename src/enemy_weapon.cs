using UnityEngine;
using System.Collections;

/// <summary>
/// An enemy's gun: once start_firing is called it hits the player every fire_rate seconds.
/// </summary>
public class enemy_weapon : MonoBehaviour {
	public float fire_rate = 2.0f;
	public float damage = 5.0f;

	public void start_firing(){
		StartCoroutine(fire());
	}

	IEnumerator fire(){
		player_damage_controller player = GameObject.FindGameObjectWithTag("Player").GetComponent<player_damage_controller>();
		while(true){
			yield return new WaitForSeconds(fire_rate);
			player.make_damage(damage);
		}
	}
}
