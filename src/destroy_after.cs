/*
 * Removes its object destroy_time seconds after it starts.
 */
using UnityEngine;

public class destroy_after : MonoBehaviour {
	public int destroy_time=2;
	void Start () {
		Destroy(this.gameObject, destroy_time);
	}
}
