/*
 * Hides its own GameObject at Start and on every enable when it is not a remove button and
 * dev_release is false. It also hides it when ads are marked removed, either in the static flag or
 * in the saved preference.
 */
using UnityEngine;

public class can_enable : MonoBehaviour
{
	private bool can_show ;
	public bool is_remove_button ;
	void Awake(){
	}

	void Start(){
		if (!is_remove_button && !read_date.dev_release) {
			gameObject.SetActive(false);
		}

		if (ads_calling.ads_removed || PlayerPrefs.GetInt("ads_removed") == 1) {
			gameObject.SetActive(false);		
		}


	}

	void OnEnable(){
		if (!is_remove_button && !read_date.dev_release) {
			gameObject.SetActive(false);
		}
		
		if (ads_calling.ads_removed || PlayerPrefs.GetInt("ads_removed") == 1) {
			gameObject.SetActive(false);		
		}



	}

	/// <summary>
	/// Re-checks only the ads-removed condition, not the dev_release one.
	/// </summary>
	public void disable_obj(){
		if (ads_calling.ads_removed || PlayerPrefs.GetInt("ads_removed") == 1) {
			gameObject.SetActive(false);
		}

	}

}
