using UnityEngine;

public class play_fx : MonoBehaviour {
    public AudioClip click_sound;   
    public AudioClip[] random_Animal_sounds;
    // Use this for initialization
    void Start () {
        Invoke("play_random_animal_Sounds", 1.0f);     
	
    }

    // Update is called once per frame
    void Update () {

    }

    public void play_click_sound()
    {
        if (GameManager1.isSoundMute == false)
        {
            GetComponent<AudioSource>().PlayOneShot(click_sound, 1f);
        }
    }

    public void Click()
    {
        play_click_sound();
    }

    public void play_random_animal_Sounds()
    {
        if (GameManager1.isSoundMute == false)
        {
            // The integer Range excludes its upper bound, so the index runs from 0 to Length-1.
            int random = Random.Range(0,random_Animal_sounds.Length);
            GetComponent<AudioSource>().PlayOneShot(random_Animal_sounds[random], 1f);
        }
        // Rescheduled while muted too, so the sounds come back after unmuting.
        Invoke("play_random_animal_Sounds", 2.0f);
    }
}
