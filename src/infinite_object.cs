/*
 * Keeps the first instance alive across scene loads and destroys each later one, so only one
 * survives.
 */
using UnityEngine;

public class infinite_object : MonoBehaviour
{

    static bool objCreated = false;

    void Awake()
    {
        if (!objCreated)
        {
            DontDestroyOnLoad(this.gameObject);
            objCreated = true;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
