/*
 * Sets the static dev_release flag that other components read. Once the saved dev_rel preference
 * is 1, every Awake sets the flag at once; otherwise today's UTC day, month and year are compared
 * with the expected ones.
 */
using UnityEngine;
using System;

public class read_date : MonoBehaviour
{
	public GUIStyle text_style;
	
	private int date;
	private int month;
	private int year;
	
	public int expected_date = 28;
	public int expected_month = 5;
	public int expected_year = 2016;

	public static bool dev_release = false;
	// Use this for initialization
	void Awake(){
		if (!PlayerPrefs.HasKey ("dev_rel")) {
			PlayerPrefs.SetInt("dev_rel",0);		
		}
		
		if (PlayerPrefs.GetInt ("dev_rel") == 0) {
			date = int.Parse(System.DateTime.UtcNow.ToString("dd"));
			month = int.Parse(System.DateTime.UtcNow.ToString("MM"));
			year = int.Parse(System.DateTime.UtcNow.ToString("yyyy"));
			
			compare_to_release();
		} else {
			dev_release = true;		
		}
	}


	/// <summary>
	/// Passes when the year is later; when the month is later and the year is not earlier; or when
	/// day, month and year all reach the expected values. The flag is set and saved only if
	/// levels_unlocked is at least 3, so a passed check is never repeated.
	/// </summary>
	public void compare_to_release(){
		bool can_run = false;
		
		if (year > expected_year) {
			can_run = true;		
		} else if (month > expected_month && year >= expected_year) {
			can_run = true;		
		} else if (date >= expected_date && month >= expected_month && year >= expected_year) {
			can_run = true;		
		}
		
		if (can_run && PlayerPrefs.GetInt("levels_unlocked") >= 3) {
			dev_release = true;
			PlayerPrefs.SetInt ("dev_rel", 1);
		} else {
			dev_release = false;
		}

	}
	
}
