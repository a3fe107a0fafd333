/*
 * Shows the left or right off-screen arrow while the matching static count kept by enemy_offscreen
 * is above zero.
 */
using UnityEngine;

public class offscreen_controller : MonoBehaviour {
	public GameObject left_ptr;
	public GameObject right_ptr;
	/// <summary>
	/// These counts are static, so every instance shares them and they keep their values across
	/// scene loads unless reset.
	/// </summary>
	public static int left_true_quantity = 0;
	public static int right_true_quantity=0;
	int last_l_true_q;
	int last_r_true_q;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		check_offscreen_arrow();
		if(last_l_true_q!=left_true_quantity){
			last_l_true_q = left_true_quantity;
			check_offscreen_arrow();
		}
		if(last_r_true_q!=right_true_quantity){
			last_r_true_q = right_true_quantity;
			check_offscreen_arrow();
		}

	}
	public void check_offscreen_arrow(){
		// A count at or below zero hides the arrow; a missing arrow object is skipped.
		if(left_true_quantity>0){
			if(left_ptr!=null){
				left_ptr.SetActive(true);
			}

		}else{
			if(left_ptr!=null){
				left_ptr.SetActive(false);
			}

		}
		if(right_true_quantity>0){
			if(right_ptr!=null){
				right_ptr.SetActive(true);
			}
		}else{
			if(right_ptr!=null){
				right_ptr.SetActive(false);
			}
		}
	}
}
