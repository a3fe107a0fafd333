/*
 * Plays a fixed list of ten clips on the assigned Animation one after another. Each time the
 * current clip stops playing, it cross-fades to the next, and it stops once it passes the last
 * clip.
 */
using UnityEngine;

public class check_animations : MonoBehaviour {
	
	string [] animations ;
	public Animation anim ;
	int counter ;
	int max_animations = 10 ;

	// Use this for initialization
	void Start () {
		animations = new string[max_animations] ;
		animations[0] = "walk" ;
		animations[1] = "4LegsRoar" ;
		animations[2] = "idle4Legs" ;
		animations[3] = "run" ;
		animations[4] = "hit1" ;
		animations[5] = "hit1" ;
		animations[6] = "attack1" ;
		animations[7] = "attack2" ;
		animations[8] = "death1" ;
		animations[9] = "death1" ;
		counter = 0 ;
		
		anim.CrossFade(animations[counter],0.01f);
	}
	
	// Update is called once per frame
	void Update () {
		if(counter >= max_animations){
			return;
		}
		// When the current clip ends, the counter advances. The second bound check keeps the index
		// from going past the array after the final clip.
		if (!anim.IsPlaying(animations[counter])){
			counter ++ ;
			if(counter >= max_animations){
				return ;
			}
			anim.CrossFade(animations[counter],0.01f);
			print("next animations has been played " + counter + " animations name is " + animations[counter]);
		}
	}
}
