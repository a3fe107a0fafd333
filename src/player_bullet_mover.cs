/*
 * Moves a bullet toward target at 200 units a second, dealing 2 damage to the first Enemy-tagged
 * collider it touches.
 */
using UnityEngine;

public class player_bullet_mover : MonoBehaviour {
	[HideInInspector]
	public Vector3 target;
	// Use this for initialization
	void Start () {
		// A target left at zero removes the bullet at once; otherwise it lives 2 seconds at most.
		if(target == Vector3.zero){
			Destroy(gameObject);
		}
		Destroy(gameObject,2);
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position == target){
			Destroy(gameObject);
		}
		transform.position = Vector3.MoveTowards(transform.position,target,200*Time.deltaTime);
	}
	void OnTriggerEnter(Collider other){
		if(other.CompareTag("Enemy")){
			other.SendMessage("damage",2);
			Destroy(gameObject);
		}
	}
}
