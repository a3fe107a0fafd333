/*
 * Drives a humvee on the nav mesh toward an end point from the humvee_end_pos list. It stops a
 * random 5 to 14 units short and tells its weapon to start_firing. explode and damage each destroy
 * it once, adding to GameManager.humvee_destroyed. The level's win check compares that count with
 * the spawner's total.
 */
using UnityEngine;

public class humvee_controller : MonoBehaviour {
	private class_of_trans start_pos_script;
	private class_of_trans end_pos_script;
	private UnityEngine.AI.NavMeshAgent agent;
	private int total_health=100;
	private int max_start_pos;
	private int max_end_pos;
	/// <summary>
	/// -1 means no id was given; set_spawn_id must run before Start for the id to pick the end
	/// point.
	/// </summary>
	private int my_pos_id=-1;
	private bool is_moving;
	private Vector3 target_point;
	private int counter;
	private float stopping_distance;
	private bool is_destroyed;
	public GameObject weapon;
	public GameObject destroyed_car;
	public GameObject air_strike_explosion;
	// Use this for initialization
	void Start () {
		is_destroyed = false;
		start_pos_script = GameObject.FindGameObjectWithTag("humvee_spawn_pos").GetComponent<class_of_trans>();
		end_pos_script = GameObject.FindGameObjectWithTag("humvee_end_pos").GetComponent<class_of_trans>();
		max_start_pos = start_pos_script.trasn.Length;
		max_end_pos = end_pos_script.trasn.Length;
		agent = gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
		int end_point;
		// An id past the end of the list falls back to a random end point; for example, id 4 with
		// 3 end points picks 0, 1 or 2.
		if(my_pos_id==-1 || my_pos_id>=max_end_pos){
			end_point = Random.Range(0,max_end_pos);
		}else{
			end_point = my_pos_id;
		}
		agent.SetDestination(end_pos_script.trasn[end_point].position);
		target_point = end_pos_script.trasn[end_point].position;
		agent.speed = Random.Range(7.0f,9.0f);
		is_moving = true;
		stopping_distance = Random.Range(5,15);
	}
	
	// Update is called once per frame
	void Update () {
		if(is_moving){
			counter++;
			// Distance to the target is measured only every fifth frame.
			if(counter>=5){
				counter = 0;
				float distance = Vector3.Distance(transform.position,target_point);
				if(distance <= stopping_distance){
					agent.Stop();
					is_moving = false;
					if(weapon!=null){
						weapon.SendMessage("start_firing");
					}
				}
			}
		}else{

		}
	}

	public void explode(){
		// is_destroyed turns repeat calls, and damage after explode, into no-ops, so the count
		// rises only once.
		if(is_destroyed ==false){
			is_destroyed = true;
			GameManager.humvee_destroyed++;
			if(destroyed_car!=null){
				GameObject des_car;
				des_car = (GameObject)Instantiate(destroyed_car,transform.position,Quaternion.identity);
				des_car.transform.localEulerAngles = transform.localEulerAngles;
			}
			Destroy(gameObject);
		}

	}				
	public void damage(int damage_amount){
		if(is_destroyed){
			return;
		}
		total_health-=damage_amount;
		// Health starts at 100, so, for example, two hits of 50 destroy it.
		if(total_health<=0 && is_destroyed==false){
			is_destroyed = true;
			GameManager.humvee_destroyed++;
			if(destroyed_car!=null){
				GameObject des_car;
				des_car = (GameObject)Instantiate(destroyed_car,transform.position,Quaternion.identity);
				des_car.transform.localEulerAngles = transform.localEulerAngles;
				if(air_strike_explosion!=null){
					Instantiate(air_strike_explosion,transform.position,Quaternion.identity);
				}
                Destroy(gameObject);
			}else{
				if(air_strike_explosion!=null){
					Instantiate(air_strike_explosion,transform.position,Quaternion.identity);
				}
				Destroy(gameObject);
			}

		}
	}
	public void set_spawn_id(int id){
		my_pos_id = id;
	}
}
