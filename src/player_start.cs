/*
 * Holds only fields: a level number, an array_start_pos reference and start transforms.
 */
using UnityEngine;

public class player_start : MonoBehaviour {
	int level_no;
	array_start_pos start_positions_script; 
	public Transform[] mission_start_transform;
}
