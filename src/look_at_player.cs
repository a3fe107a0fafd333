using UnityEngine;

public class look_at_player : MonoBehaviour {
	Transform player;
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		Quaternion targetRotation = Quaternion.LookRotation(player.position-transform.position);
    	// Each frame turns a tenth of the way toward the player, so turning slows as it nears
    	// facing.
    	transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, 0.1f);
	}
}
