/*
 * Spawns the level's humvees and helicopters in timed waves from a coroutine started in Start.
 * Once every one has appeared, it sets GameManager.waves_completed.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Sends the level's humvees and helicopters in waves, then tells GameManager the waves are done.
/// Both arrays are indexed by GameManager.level_no.
/// </summary>
public class enemy_spawner : MonoBehaviour {
	public int[] number_of_humvees;
	public int[] number_of_helis;
	public GameObject humvee_prefab;
	public GameObject heli_prefab;
	public Transform[] heli_points;
	public int enemies_per_wave = 2;
	public float wave_interval = 4.0f;

	void Start () {
		StartCoroutine(spawn_waves());
	}

	IEnumerator spawn_waves(){
		int humvees = number_of_humvees[GameManager.level_no];
		int helis = number_of_helis[GameManager.level_no];
		Transform[] spawn_points = GameObject.FindGameObjectWithTag("humvee_spawn_pos").GetComponent<class_of_trans>().trasn;
		int spawned_humvees = 0;
		int spawned_helis = 0;
		// With both counts at zero the loop is skipped and waves_completed is set at once.
		// Otherwise each pass first waits wave_interval, so the first wave comes after 4 seconds.
		while(spawned_humvees < humvees || spawned_helis < helis){
			yield return new WaitForSeconds(wave_interval);
			// Each wave brings up to enemies_per_wave of each kind. Two humvees and one helicopter
			// all come in the first wave, while three humvees would take two waves.
			for(int i = 0; i < enemies_per_wave && spawned_humvees < humvees; i++, spawned_humvees++){
				Transform point = spawn_points[spawned_humvees % spawn_points.Length];
				GameObject humvee = Instantiate(humvee_prefab, point.position, point.rotation) as GameObject;
				humvee.GetComponent<humvee_controller>().set_spawn_id(spawned_humvees);
			}
			for(int i = 0; i < enemies_per_wave && spawned_helis < helis; i++, spawned_helis++){
				Transform point = heli_points[spawned_helis % heli_points.Length];
				Instantiate(heli_prefab, point.position, point.rotation);
			}
		}
		GameManager.waves_completed = true;
	}
}
