/*
 * Every frame, finds all enemy-tagged objects and prints whether each lies right, left or in line
 * with this object's facing, using cal_angle.AngleDir.
 */
using UnityEngine;

public class player_testing : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		GameObject[] all_enemy_soldiers = GameObject.FindGameObjectsWithTag("enemy");
		foreach(GameObject enemy in all_enemy_soldiers){
			Vector3 enemy_dir = enemy.transform.position - transform.position;
			float side = cal_angle.AngleDir(transform.forward,enemy_dir,transform.up);
			if(side>0){
				print("enemy is in right dorection");
			}else if(side<0){
				print("enemy is in left diretion");
			}else if(side == 0){
				print("enemy is stright to me");
			}
		}
	}
}
