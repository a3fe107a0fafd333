using UnityEngine;

/// <summary>
/// Holds a list of points set in the inspector, used as spawn or end positions.
/// </summary>
public class class_of_trans : MonoBehaviour {
	public Transform[] trasn;
	// Use this for initialization
	void Start () {
		
	}
	
}
