// Stand-ins for the other ad networks' plug-ins (AdColony, Chartboost, AdMob). No network is reached and
// none has an ad to show: each interstitial hands on to the next in ads_calling's rotation.
using UnityEngine;

namespace AdColony
{
    public class InterstitialAd { }
}

public class chartboost_implementation : MonoBehaviour
{
    public bool is_reward_avail() { return false; }
    public void show_CB_reward_video() { Debug.Log("Chartboost: no reward video"); }
    public void show_CB_ins() { gameObject.SendMessage("rotate_ads"); }
    public void show_CB_home() { gameObject.SendMessage("rotate_ads"); }
}

public class ad_colony_implementation : MonoBehaviour
{
    public void play_reward_ad_adcolony() { Debug.Log("AdColony: no reward ad"); }
    public void PlayAd_adcolony() { gameObject.SendMessage("rotate_ads"); }
}

public class admob_implementation : MonoBehaviour
{
    public void show_admob_InterstitialAd() { gameObject.SendMessage("rotate_ads"); }
    // The banner refresh: no banner is shown here.
    public void screen_change() { }
}
