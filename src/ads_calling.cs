/*
 * Runs ads from several networks and routes rewarded videos by sending method names as messages to
 * components on the same GameObject. start_ad picks the next of three formations, copies it into
 * selected_formation and sends its first name; a component with no ad ready, as unity_ads_calling
 * does, sends rotate_ads back, which sends the next name until the list ends. start_ad and
 * rotate_ads do nothing once ads are removed by the static flag or the ads_removed preference.
 * is_reward_avail and show_reward test reward sources in a fixed priority, and ad_the_reward
 * applies the reward for the stored requester.
 */
using UnityEngine;
using AdColony;

public class ads_calling : MonoBehaviour {
    /// <summary>
    /// A non-null value counts as an AdColony reward being available in is_reward_avail and
    /// show_reward.
    /// </summary>
    private static AdColony.InterstitialAd adcolonyAd2;
    /// <summary>
    /// Static, so one switch covers every instance and unity_ads_calling reads it as well.
    /// </summary>
    public static bool ads_removed = false;

    private static int rotate_number;

    private int ads_called;

    private int total_ads_network = 2;
    //ad calling formation logic 
    string[] formation_1 = new string[5] { "show_untiy_ad", "PlayAd_adcolony", "show_admob_InterstitialAd", "show_CB_ins", "show_CB_home" };

    string[] formation_2 = new string[5] { "show_untiy_ad", "PlayAd_adcolony", "show_admob_InterstitialAd", "show_CB_ins", "show_CB_home" };

    string[] formation_3 = new string[5] { "show_untiy_ad", "PlayAd_adcolony", "show_admob_InterstitialAd", "show_CB_ins","show_CB_home" };

    InGameGUI ingameGUI_script;
    int ads_started_with;

    string[] selected_formation;
    int max_formations = 3;
    string debugging_text = string.Empty;
    GameObject reward_requester;
    int start_ad_formation_counter = 0;
    int ad_counter = 0;


    // Use this for initialization
    void Start () {
         ads_called=0;
        // Sized like formation_1 so assign_formation can copy a formation into it in place; all
        // three formations have five entries.
        selected_formation = new string[formation_1.Length];

        CB_script = gameObject.GetComponent<chartboost_implementation>();
        unity_script = gameObject.GetComponent<unity_ads_calling>();
        ad_colony_script = gameObject.GetComponent<ad_colony_implementation>();

	}



    /// <summary>
    /// Advances the formation counter cyclically: successive calls give 1, 2, 3, 1 and so on,
    /// because the value wraps back to 1 once it passes max_formations.
    /// </summary>
    public void start_ad()
    {
        
        if (ads_removed || PlayerPrefs.GetInt("ads_removed") == 1)
            return;

        debugging_text = "start has been called";

        start_ad_formation_counter += 1;
        start_ad_formation_counter = Mathf.Clamp(start_ad_formation_counter, 1, 100);

        if (start_ad_formation_counter > max_formations)
            start_ad_formation_counter = 1;

        assign_formation(start_ad_formation_counter);

    }


    void start_ad_dev()
    {
      
        if (ads_removed || PlayerPrefs.GetInt("ads_removed") == 1)
            return;

        debugging_text = "dev ads start has been called";

        gameObject.SendMessage("show_untiy_ad_dev");


    }

   /// <summary>
   /// With five names, the calls after assign_formation send entries 1 to 4; the fifth call resets
   /// ad_counter to 0 and sends nothing.
   /// </summary>
   public void rotate_ads()
    {

        
        if (ads_removed || PlayerPrefs.GetInt("ads_removed") == 1)
            return;

        ad_counter += 1;


        if (ad_counter < selected_formation.Length)
        {
            debugging_text = "call send successful   " + selected_formation[ad_counter]+"  "+ad_counter;
            gameObject.SendMessage(selected_formation[ad_counter]);
        }
        else
        
        {
            ad_counter = 0;
            debugging_text = "done  ";
        }

    }
    //this method is called to assign ad calling logic
   public void assign_formation(int id)
    {
        switch (start_ad_formation_counter)
        {
            case 1:

        for (int i = 0; i < formation_1.Length; i++)
            {

                selected_formation[i] = formation_1[i];
                
            }
                break;

            case 2:

                for (int i = 0; i < formation_1.Length; i++)
                {

                    selected_formation[i] = formation_2[i];

                }
                break;

            case 3:

                for (int i = 0; i < formation_1.Length; i++)
                {

                    selected_formation[i] = formation_3[i];

                }
                break;

        }

        // Restarts the rotation at the first entry, so the next rotate_ads continues from index 1.
        ad_counter = 0;
        gameObject.SendMessage(selected_formation[ad_counter]);
        debugging_text = "call send successful   " + selected_formation[ad_counter];


    }

    //for reward handling in game

    ad_colony_implementation ad_colony_script;
    chartboost_implementation CB_script;

    unity_ads_calling unity_script;
   public bool is_reward_avail()
    {
        bool state = false;
        if (CB_script.is_reward_avail())
        {
            state = true;
        }
        else if (unity_script.is_ad_available())
        {
            state = true;
        }
        else if (adcolonyAd2 != null)
        {
            state = true;
        }
        else
        {
            state = false;
        }

        return state;
    }

   /// <summary>
   /// Stores the requester so ad_the_reward can act on it after the video; when no source is
   /// available nothing is shown.
   /// </summary>
   public void show_reward(GameObject requester)
    {
        reward_requester = requester;
        if (CB_script.is_reward_avail())
        {
            CB_script.show_CB_reward_video();
        }
        else if (unity_script.is_ad_available())
        {
            unity_script.show_ad();
        }
        else if (adcolonyAd2 != null)
        {
            ad_colony_script.play_reward_ad_adcolony();
        }
    }

   /// <summary>
   /// Reached through the ad_the_reward message that unity_ads_calling sends when a rewarded video
   /// finishes. Only a requester tagged double_coins is rewarded, by doubling the coins on the
   /// scene's InGameGUI.
   /// </summary>
   public void ad_the_reward()
    {
        if (reward_requester == null)
            return;

        if (reward_requester.tag == "double_coins")
        {
            ingameGUI_script = FindObjectOfType(typeof(InGameGUI)) as InGameGUI;
            if (ingameGUI_script != null)
            {
                ingameGUI_script.double_the_coins();
            }
        }
            


    }


    int debug_rotate_index;
    /// <summary>
    /// Sends formation_1 names in order, wrapping the index back to 0 after it passes 3.
    /// </summary>
    public void debug_rotate_ad()
    {
        gameObject.SendMessage(formation_1[debug_rotate_index]);
        debug_rotate_index += 1;
        if (debug_rotate_index > 3)
            debug_rotate_index = 0;

    }
}
