/*
 * Plays the attached AudioSource and follows GameManager1.isMusicMute every frame; change_music
 * plays clip1 for 1 and clip2 for any other value.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ingame_music : MonoBehaviour {

	// Use this for initialization
	public AudioClip clip1;
	public AudioClip clip2;
	void Start () {
		GetComponent<AudioSource>().Play();
	}
	void Update () {
		GetComponent<AudioSource>().mute = GameManager1.isMusicMute;
	}
	public void change_music(int i){
		GetComponent <AudioSource>().Stop();
		if(i==1){
			GetComponent <AudioSource>().clip = clip1;
		}else{
			GetComponent <AudioSource>().clip = clip2;
		}
		GetComponent <AudioSource>().Play();
	}
}
