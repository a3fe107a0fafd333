/*
 * Detaches its object from its parent as it awakes.
 */
using UnityEngine;

public class disbale_parent : MonoBehaviour {
	void Awake () {
		transform.parent = null;
	}
}
