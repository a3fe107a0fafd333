/*
 * Handles the rate-us panel's buttons, opening the store link from links and clearing the static
 * is_rate_us flag that is raised whenever the panel is enabled.
 */
using UnityEngine;

public class rate_us_panel : MonoBehaviour {

    void OnEnable()
    {
        is_rate_us = true;
    }
   public void rate_us_pressed()
    {
        Application.OpenURL(links.rate_us_link);
        is_rate_us = false;
        gameObject.SetActive(false);
	}

    public void rate_us_ingame_pressed()
    {
        Application.OpenURL(links.rate_us_link);
        is_rate_us = false;
        // Records in preferences that the in-game rate link was opened.
        PlayerPrefs.SetInt("rate_us_propmt", 1);
        gameObject.SetActive(false);
    }

    public  void close_ingame_pressed()
    {
        is_rate_us = false;
        gameObject.SetActive(false);

    }

    /// <summary>
    /// Quits the application rather than hiding the panel.
    /// </summary>
    public  void close_main_menu_pressed()
    {
        Application.Quit();

    }

    public static bool is_rate_us = false;
}
