/*
 * Tells which side of fwd targetDir lies about up: the sign of (fwd × targetDir)·up, as 1, -1 or
 * 0.
 */
using UnityEngine;

public class cal_angle : MonoBehaviour {
	public Transform target;
	public float dirNum;
	public static float AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up){
		Vector3 perp = Vector3.Cross(fwd, targetDir);
		float dir = Vector3.Dot(perp, up);

		if (dir > 0.0) return  1.0f;
		else if (dir< 0.0) return  -1.0f;
		else return 0.0f;
	}
}
