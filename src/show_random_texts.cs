/*
 * Picks one entry of texts at random on start and shows it in the Text component on the same
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class show_random_texts : MonoBehaviour {

	public string[] texts;

    private Text my_text;

    private int random_number;

    void Start () {

        if (gameObject.GetComponent<Text>() != null) {
            my_text = gameObject.GetComponent<Text>();
        }

        // The int overload excludes its upper bound, giving 0 to Length-1. An empty array or a
        // missing Text component makes the next line throw.
        random_number = Random.Range(0, texts.Length);

      

        my_text.text = texts[random_number];
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
