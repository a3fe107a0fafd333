using UnityEngine;

public class rotate : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Rotates 10 degrees a frame, so the speed follows the frame rate.
		transform.Rotate(0,10,0);
	}
}
