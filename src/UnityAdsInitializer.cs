/*
 * Initializes Unity Ads once at startup with the iOS or Android game ID, chosen by the running
 * platform, and the inspector's test-mode flag.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class UnityAdsInitializer : MonoBehaviour
{

    [SerializeField]
    bool testMode;
    [SerializeField]
    string androidGameId = "YOUR_ANDROID_GAME_ID";
    [SerializeField]
    string iosGameId = "YOUR_IOS_GAME_ID";

    void Start()
    {
        // Any platform other than an iPhone player, including the editor, uses the Android ID.
        string gameId = Application.platform == RuntimePlatform.IPhonePlayer ? iosGameId : androidGameId;

        if (Advertisement.isSupported && !Advertisement.isInitialized)
        {
            Advertisement.Initialize(gameId, testMode);
        }
    }
}
