using UnityEngine;

/// <summary>
/// Turns the player's view by dragged touches, scaled by FPSInputController.TouchSensMult and the
/// "sen_value" pref that the sensitivity slider saves.
/// </summary>
public class FPSController : MonoBehaviour {

	void Update () {
		float sen = GetComponent<FPSInputController>().TouchSensMult * PlayerPrefs.GetFloat("sen_value", 0.5f);
		foreach(Touch touch in Input.touches){
			if(touch.phase == TouchPhase.Moved){
				Vector3 angles = transform.localEulerAngles;
				transform.localEulerAngles = new Vector3(angles.x - touch.deltaPosition.y * sen, angles.y + touch.deltaPosition.x * sen, 0.0f);
			}
		}
	}
}
