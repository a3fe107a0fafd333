/*
 * Shows image_2 on a toggle button when its setting is stored as "yes" (muted) and image_1
 * otherwise. main_menu_1 calls sprite_swap for music and sprite_swap2 for sound after saving the
 * new value.
 */
using UnityEngine;
using UnityEngine.UI;

public class sprite_switch : MonoBehaviour {

	public Sprite image_1;
	
	public Sprite image_2;
	

	private Image image_com;
    
	private SpriteRenderer spriteRenderer;
    
    private Text text;

   

	// Use this for initialization
	void Start () {
   
		// Requires an Image on the same object, and the swap methods reuse this reference, so they
		// must not run before Start.
		image_com = gameObject.GetComponent<Image>();
		if(PlayerPrefs.GetString("Music") == "yes")
        {
            image_com.sprite = image_2 ; 
        }else{
            image_com.sprite = image_1 ; 
        }
        
        // The Sound check runs second, so at start the image follows the Sound key.
        if(PlayerPrefs.GetString("Sound") == "yes")
        {
            image_com.sprite = image_2 ; 
        }else{
            image_com.sprite = image_1 ; 
        }
        
		
		
	}
	

	public void sprite_swap() {
		
		if(PlayerPrefs.GetString("Music") == "yes")
        {
            image_com.sprite = image_2 ; 
        }else{
            image_com.sprite = image_1 ; 
        }
		
	}
	
	/// <summary>
	/// Called by main_menu_1.sound_clicked after the Sound key is saved.
	/// </summary>
	public void sprite_swap2() {
		
	if(PlayerPrefs.GetString("Sound") == "yes")
        {
            image_com.sprite = image_2 ; 
        }else{
            image_com.sprite = image_1 ; 
        }
		
	}
}
