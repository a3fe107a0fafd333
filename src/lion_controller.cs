using UnityEngine;

/// <summary>
/// A lion that walks to the destination its spawn id picks, and dies when its health runs out.
/// </summary>
public class lion_controller : MonoBehaviour {
	private int total_health=20;
	private int spawn_id=-1;
	private bool is_dead;

	/// <summary>
	/// Sent by game_starter before Start, so Start can pick the walk target.
	/// </summary>
	public void my_spawn_id(int id){
		spawn_id = id;
	}

	void Start () {
		Transform[] dest_pos = (FindObjectOfType(typeof(dest_positions)) as dest_positions).dest_pos;
		// As with humvees, an unset or too high id picks a random destination.
		int target = (spawn_id==-1 || spawn_id>=dest_pos.Length) ? Random.Range(0,dest_pos.Length) : spawn_id;
		GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(dest_pos[target].position);
	}

	public void damage(int damage_amount){
		if(is_dead){
			return;
		}
		total_health-=damage_amount;
		if(total_health<=0){
			is_dead = true;
			GameManager.soldier_killed++;
			Destroy(gameObject);
		}
	}
}
