/*
 * A world-space health bar. It turns toward the player's root object every frame, and
 * change_health scales and shifts its foreground object.
 */
using UnityEngine;
using UnityEngine.UI;

public class health_bar_controller : MonoBehaviour {

	Image fg_image_bar ;
	public GameObject fg_object ;
	GameObject player ;

	void Awake(){
		fg_image_bar = this.gameObject.GetComponent < Image >();
		player = GameObject.FindGameObjectWithTag("Player").transform.root.gameObject ;
	}

	void Update(){
		transform.LookAt(player.transform.position) ;
	}

	public void change_health (int health_value) {
		
		// For example, health 40 gives a scale of 0.4 and an offset of 0.6 * 1.5 = 0.9. The value
		// is first clamped to the range 0 to 1.
		float red_clamp_val = health_value / 100.0f ;
		red_clamp_val = Mathf.Clamp01(red_clamp_val);
		
		float offset = (1.0f - red_clamp_val) ;
		offset = offset + offset * 0.5f ;
		fg_object.transform.localScale = new Vector3(red_clamp_val, 1.0f, 1.0f) ;
		fg_object.transform.localPosition = new Vector3(offset, 0.0f, 0.0f) ;
	}


}
