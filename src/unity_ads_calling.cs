/*
 * Shows Unity ads for ads_calling: show_untiy_ad plays the default placement or, when none is
 * ready, sends rotate_ads so the next network in the formation is tried, and show_ad plays the
 * rewardedVideo placement with a callback that sends ad_the_reward when the video finishes.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class unity_ads_calling : MonoBehaviour {

    string zoneId = "rewardedVideo";
    int rewardQty = 250;

	// Use this for initialization
	void Start () {
    }

   public  void show_untiy_ad()
    {

        if (ads_calling.ads_removed || PlayerPrefs.GetInt("ads_removed") == 1)
        {
            return;
        }

        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {

            gameObject.SendMessage("rotate_ads");
        }     

    }


    /// <summary>
    /// Same as show_untiy_ad but without the ads-removed check; start_ad_dev reaches it by message.
    /// </summary>
    public void show_untiy_ad_dev()
    {

        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {

            gameObject.SendMessage("rotate_ads");
        }

    }



    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                gameObject.SendMessage("ad_the_reward");

                break;
            // Skipped and failed videos give no reward and trigger no rotation.
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }

   public void show_ad()
    {
        if (ads_calling.ads_removed || PlayerPrefs.GetInt("ads_removed") == 1)
        {
            return;
        }
        var options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show(zoneId, options);
    }


   public bool is_ad_available()
    {
        if (Advertisement.IsReady(zoneId))
        {
           

            return true;
        }
        return false;
    }


}
