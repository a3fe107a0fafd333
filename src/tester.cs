/*
 * Sends change_health 70, 35 and then 0 to health_bar_obj at 2, 5 and 10 seconds after start,
 * printing after each.
 */
using UnityEngine;
using System.Collections;

public class tester : MonoBehaviour {

	int health;
	public GameObject health_bar_obj;
	// Use this for initialization
	void Start () {
		// It is started by name, so it can also be stopped by name.
		StartCoroutine("first_time");
	}
	IEnumerator first_time(){
		yield return new WaitForSeconds(2.0f);
		health = 70;
		health_bar_obj.SendMessage("change_health",health);
		print("called 1");
		yield return new WaitForSeconds(3.0f);
		health = 35;
		health_bar_obj.SendMessage("change_health",health);
		print("called 2");
		yield return new WaitForSeconds(5.0f);
		health = 0;
		health_bar_obj.SendMessage("change_health",health);
		print("called 3");
	}
}
