/*
 * On Android, requests one of three pages from a server chosen by the inspector's account, at
 * start and after each scene load, and stores the page text in links.more_games_link1 when it is
 * an HTTP or HTTPS address. Start and OnLevelWasLoaded set account_string the same way, then call
 * fetch_new_url, which builds the page URL, stops any running request coroutine and starts a new
 * one. The coroutine waits for the WWW download, keeps the trimmed text only when the request
 * succeeded and the text is a valid link, and disposes the request.
 */
using UnityEngine;
using System.Collections;

public class remote_more_games : MonoBehaviour {

    public enum account_is {
        Best_shooting_games,
        fighting_games,
        thumbs_up,
        _2k18,
        velvivel,
        fbfg,
        sniper_3d_games
    }

    public account_is account_name_is;
    /// <summary>
    /// Default request URL, replaced by fetch_new_url before any request is made.
    /// </summary>
    string serverUrl = "http://moregames.example/1.html";

    string account_string = string.Empty;
    void Start () {


        if (account_name_is == account_is.Best_shooting_games)
        {
            account_string = "http://moregames.example/bsg/bsg_";

        }

        if (account_name_is == account_is.fighting_games)
        {
            account_string = "http://moregames.example/fg/fg_";

        }
        if (account_name_is == account_is.thumbs_up)
        {
            account_string = "http://moregames.example/tu/tu_";

        }
        if (account_name_is == account_is._2k18)
        {
            account_string = "http://moregames.example/2k18/2k18_";

        }

        if (account_name_is == account_is.velvivel)
        {
            account_string = "http://moregames.example/dhg/dhg_";

        }
        if (account_name_is == account_is.fbfg)
        {
            account_string = "http://moregames.example/fbfg/fbfg_";

        }

        if (account_name_is == account_is.sniper_3d_games)
        {
            account_string = "http://moregames.example/s3dg/s3dg_";

        }

        fetch_new_url();

	}

	/// <summary>
	/// Unity calls this after each scene load, so the link is fetched again for every scene.
	/// </summary>
	void OnLevelWasLoaded(int level)
	{
        if (account_name_is == account_is.Best_shooting_games)
        {
            account_string = "http://moregames.example/bsg/bsg_";

        }

        if (account_name_is == account_is.fighting_games)
        {
            account_string = "http://moregames.example/fg/fg_";

        }
        if (account_name_is == account_is.thumbs_up)
        {
            account_string = "http://moregames.example/tu/tu_";

        }
        if (account_name_is == account_is._2k18)
        {
            account_string = "http://moregames.example/2k18/2k18_";

        }
        if (account_name_is == account_is.velvivel)
        {
            account_string = "http://moregames.example/dhg/dhg_";

        }

        if (account_name_is == account_is.fbfg)
        {
            account_string = "http://moregames.example/fbfg/fbfg_";

        }
        if (account_name_is == account_is.sniper_3d_games)
        {
            account_string = "http://moregames.example/s3dg/s3dg_";

        }

        fetch_new_url();
    }

	// Update is called once per frame
	void Update () {
	
	}
	 
	void  MoreApps () 
	{
		WWW www = new WWW (serverUrl);
		// Started by name so the string-based StopCoroutine calls can stop it.
		StartCoroutine ("WaitForRequest", www);
	}
	
	IEnumerator  WaitForRequest ( WWW  www  )
	{
		yield return www;
		
		if (www.error == null)
		{
			
            string fetched_link = www.text == null ? string.Empty : www.text.Trim();
            if (is_web_link(fetched_link))
            {
                links.more_games_link1 = fetched_link;
            }
			
		}
		// Disposed on success and on error alike.
		www.Dispose();
	}

    private static bool is_web_link(string value)
    {
        System.Uri uri;
        // Text that is not an absolute URI, or uses a scheme other than http or https, is rejected
        // and the stored link is left unchanged.
        if (!System.Uri.TryCreate(value, System.UriKind.Absolute, out uri))
            return false;
        return uri.Scheme == System.Uri.UriSchemeHttps || uri.Scheme == System.Uri.UriSchemeHttp;
    }

    void fetch_new_url()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Integer Random.Range excludes the upper bound, so number is 1, 2 or 3, giving page
            // URLs ending in 1.html to 3.html.
            int number = Random.Range(1, 4);
            serverUrl = account_string + number + ".html";
            StopCoroutine("WaitForRequest");
            MoreApps();

        }
    }

    void OnDestroy()
    {
        // Stops any pending request by name.
        StopCoroutine("WaitForRequest");
    }





}
