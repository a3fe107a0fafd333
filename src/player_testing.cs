using UnityEngine;

/// <summary>
/// Logs which side of this object each enemy-tagged object lies on.
/// </summary>
public class player_testing : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		GameObject[] all_enemy_soldiers = GameObject.FindGameObjectsWithTag("enemy");
		foreach(GameObject _enemy in all_enemy_soldiers){
			Vector3 odj_dir = _enemy.transform.position - transform.position;
			float number = cal_angle.AngleDir(transform.forward,odj_dir,transform.up);
			if(number>0){
				print("enemy is in right dorection");
			}else if(number<0){
				print("enemy is in left diretion");
			}else if(number == 0){
				print("enemy is stright to me");
			}
		}
	}
}
