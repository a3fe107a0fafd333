/*
 * Randomly shows one of the two lion meshes and hides the other. Random.Range(0,2) returns either
 * 0 or 1.
 */
using UnityEngine;

public class select_lion_gender : MonoBehaviour {

	public GameObject[] lion_meshes ;

	// Use this for initialization
	void Start () {
		int my_gender = Random.Range(0,2);
		if (my_gender == 0){
			lion_meshes[0].SetActive(true);
			lion_meshes[1].SetActive(false);
		}else{
			lion_meshes[1].SetActive(true);
			lion_meshes[0].SetActive(false);
		}
	}
}
