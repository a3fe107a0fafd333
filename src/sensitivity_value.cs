/*
 * Keeps a slider in step with the saved sen_value sensitivity, reloading it on enable and start
 * and saving clamped slider changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class sensitivity_value : MonoBehaviour {

	public Slider sen_slider;

	void OnEnable () {
		set_value ();
	
	}
	void Start () {
		
		set_value ();
	}
	
	public void on_slider_change(){
	
		float sen_to_set = sen_slider.value;
		
		// Keeps the stored value between 0.1 and 1. A slider at 0.05 saves 0.1, and set_value then
		// moves the slider to match.
		sen_to_set = Mathf.Clamp(sen_to_set ,.1f ,1);
		
		PlayerPrefs.SetFloat("sen_value" ,sen_to_set );
		
		set_value();
		
	  }
	  
	  
	  public void set_value(){
	  float sen ;
			// Stores the 0.5 default when the key is missing, so a screen opened first still has a
			// value.
			if(!PlayerPrefs.HasKey ("sen_value")){
				
				PlayerPrefs.SetFloat ("sen_value" , .5f);
				sen = .5f;
			}else
			{
			
			 sen = PlayerPrefs.GetFloat ("sen_value");
			}
			sen_slider.value = sen ;
	  }
}
