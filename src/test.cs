/*
 * Button handlers that each open a fixed store page for one game; onclick_gunship_button also
 * prints a log line first.
 */
using UnityEngine;

public class test : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
    /// <summary>
    /// Each handler opens its page with Application.OpenURL without checking platform or
    /// connectivity.
    /// </summary>
    public void onclick_gunship_button()
    {
        print("done");
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game2");
    }


    public void onclick_best_shooting_game()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game3");

    }

   

    public void desert_sniper_shooting()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game4");
    }

    public void sniper_moto_hunting()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game5");
    }

    public void crazy_moto()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game6");

    }

   
}
