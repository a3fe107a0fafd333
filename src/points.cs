/*
 * Holds one point's inspector-set mission text and linked object; it has no behaviour of its own.
 */
using UnityEngine;

public class points : MonoBehaviour {
    public GameObject point_obj;
    public string mission;
    public string mission_name;
    public string mission_desc;
    public string mission_hint;
}
