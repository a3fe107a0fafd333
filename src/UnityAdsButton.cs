/*
 * Draws a button that shows a Unity ad when clicked, labelled by whether one is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class UnityAdsButton : MonoBehaviour {

	void OnGUI () {
		Rect buttonRect = new Rect(10, 10, 150, 50);
		string text = Advertisement.IsReady() ? "Show Ad" : "Waiting...";

		if (GUI.Button(buttonRect, text))
			Advertisement.Show();
	}
}
