/*
 * Fills shared static store links in Awake and again in Start for other scripts such as
 * rate_us_panel: the inspector's plate_form picks the Android or Amazon links, and on an iPhone
 * player both are replaced by App Store links built from the iOS IDs.
 */
using UnityEngine;

public class links : MonoBehaviour
{
    // android

    public static string rate_us_link = string.Empty;
    public static string more_games_link = string.Empty;
    /// <summary>
    /// Chosen in the inspector through plate_form; any value but android takes the Amazon links.
    /// </summary>
    public enum game_for
    {
        android,
        amazon
    }

    public game_for plate_form;

    string android_app_link = "https://play.google.com/store/apps/details?id=com.example.game1";
     string android_more_games = "https://play.google.com/store/apps/dev?id=0000000000000000000";

    public string ios_rate_app = "YOUR_IOS_APP_ID";
    public string ios_more_app = "YOUR_IOS_APP_ID";

    string amazon_app_link = "amzn://apps/android?p=com.example.game2";
    string amazon_more_games = "amzn://apps/android?p=com.example.game2&showAll=1";
    /// <summary>
    /// Also written by remote_more_games when it fetches a web link, so its value depends on which
    /// assignment ran last.
    /// </summary>
    public static string more_games_link1= "https://play.google.com/store/apps/dev?id=0000000000000000000";
    public static string privacy_link = "http://studio.example/privacy.html";
    public static string fb_link = "https://www.facebook.com/examplestudio";

    void Awake()
    {
        if (plate_form == game_for.android)
        {
            rate_us_link = android_app_link;
            more_games_link = android_more_games;
            // Only this branch sets more_games_link1; with Amazon it keeps its current value.
            more_games_link1 = android_more_games;

        }
        else
        {
            rate_us_link = amazon_app_link;
            more_games_link = amazon_more_games;

        }

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            rate_us_link = "itms-apps://itunes.apple.com/app/id" + ios_rate_app;
            more_games_link = "itms-apps://itunes.apple.com/app/id" + ios_more_app;
            more_games_link1 = "itms-apps://itunes.apple.com/app/id" + ios_more_app;

        }
    }
    /// <summary>
    /// Repeats the Awake assignments, so a link changed by another script between Awake and Start
    /// is overwritten, except more_games_link1 outside iPhone players.
    /// </summary>
    void Start()
    {
        if (plate_form == game_for.android)
        {
            rate_us_link = android_app_link;
            more_games_link = android_more_games;
        }
        else
        {
            rate_us_link = amazon_app_link;
            more_games_link = amazon_more_games;
        }
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
		rate_us_link = "itms-apps://itunes.apple.com/app/id"+ios_rate_app;
		more_games_link="itms-apps://itunes.apple.com/app/id"+ios_more_app;
        more_games_link1="itms-apps://itunes.apple.com/app/id"+ios_more_app;
		}
    }


}
