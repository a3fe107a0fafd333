/*
 * Tracks whether an enemy is off screen and, if so, on which side of the player it lies, adding
 * one to offscreen_controller's static left or right count. counted_side records which count this
 * object added to. Becoming visible or being destroyed removes exactly that one count and resets
 * counted_side to 0.
 */
using UnityEngine;

public class enemy_offscreen : MonoBehaviour {
	GameObject player_obj;
	Transform player_trans;
	SkinnedMeshRenderer render;
	bool is_got_visible;
	int counted_side=0;
	bool need_check=true;
	// Use this for initialization
	void Start () {
		player_obj = GameObject.FindGameObjectWithTag("Player");
		player_trans = player_obj.transform;
		render = gameObject.GetComponent<SkinnedMeshRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	// need_check starts true, so the first frame runs the check once; OnBecameInvisible rearms it
	// only when no side is counted.
	if(need_check==true && is_got_visible == false){
		need_check=false;
		check_visiblity();
	}
	}
	void OnBecameInvisible(){
		if(counted_side==0){
		need_check = true;
		is_got_visible = false;
		}
	}
	void OnDestroy(){
		if(counted_side>0){
			offscreen_controller.right_true_quantity--;
			counted_side=0;
		}else if(counted_side<0){
			offscreen_controller.left_true_quantity--;
			counted_side=0;
		}
	}
	void OnBecameVisible(){
		is_got_visible = true;
		need_check = false;
		if(counted_side>0){
			offscreen_controller.right_true_quantity--;
			counted_side=0;
		}else if(counted_side<0){
			offscreen_controller.left_true_quantity--;
			counted_side=0;
		}
	}
	public void check_visiblity(){
		if(is_got_visible){
			return;
		}
		if(render.isVisible == true){
			is_got_visible = true;
		}else if(player_obj!=null){
			Vector3 enemy_dir = gameObject.transform.position - player_trans.position;
			float side = cal_angle.AngleDir(player_trans.forward,enemy_dir,player_trans.up);
			if(side>0){
				offscreen_controller.right_true_quantity++;
				counted_side=1;
			}else if(side<0){
				offscreen_controller.left_true_quantity++;
				counted_side =-1;
			}else if(side == 0){
				is_got_visible = true;
				counted_side=0;
			}
		}
		
	}
}
