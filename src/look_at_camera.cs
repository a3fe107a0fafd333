/*
 * Turns its object to face the Player-tagged object every frame.
 */
using UnityEngine;

public class look_at_camera : MonoBehaviour {
	GameObject player;
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
	}
	void Update () {
		transform.LookAt(player.transform.position);
	}
}
