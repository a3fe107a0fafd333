/*
 * Shows or hides a double-coins control depending on whether ads_calling reports a rewarded video
 * available, and starts that video when the control is pressed, passing its own GameObject as the
 * requester.
 */
using UnityEngine;

public class double_coins : MonoBehaviour {

    ads_calling ads_script;

    void Start()
    {
        ads_script = FindObjectOfType(typeof(ads_calling)) as ads_calling;
        // Only on Android and iPhone players; elsewhere the object keeps its current active state.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            ads_script = FindObjectOfType(typeof(ads_calling)) as ads_calling;
            if (ads_script.is_reward_avail())
            {
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }

    void Update()
    {

    }

    public void check_again_for_ad_avail()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            ads_script = FindObjectOfType(typeof(ads_calling)) as ads_calling;
            if (ads_script.is_reward_avail())
            {
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }

    public void double_coins_pressed()
    {
        ads_script.show_reward(gameObject);
        // Hidden at once so it is not pressed again while the video plays;
        // check_again_for_ad_avail can show it again.
        gameObject.SetActive(false) ;

    }




}
