using UnityEngine;

/// <summary>
/// A helicopter that hovers where it spawns and fires its weapon at the player until shot down.
/// </summary>
public class heli_controller : MonoBehaviour {
	private int total_health=100;
	private bool is_destroyed;
	public GameObject weapon;

	void Start () {
		if(weapon!=null){
			weapon.SendMessage("start_firing");
		}
	}

	public void damage(int damage_amount){
		if(is_destroyed){
			return;
		}
		total_health-=damage_amount;
		if(total_health<=0){
			is_destroyed = true;
			GameManager.heli_destroyed++;
			Destroy(gameObject);
		}
	}
}
