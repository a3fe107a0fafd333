/*
 * Shows one panel of games_panels at a time, moving to the next panel each time the object starts
 * or is enabled again.
 */
using UnityEngine;

public class more_games : MonoBehaviour {

    public GameObject[] games_panels;

    /// <summary>
    /// Static, so the rotation position is shared by every instance and carries over between scene
    /// loads. It wraps to 0 past the last panel.
    /// </summary>
    private static int counter = 0;
    private bool started;

    void Start () {

        // games_panels must hold at least one panel, or the indexing below throws.
        if (counter >= games_panels.Length) {
            counter = 0;
        }

        disbable_all_games_panels();
        games_panels[counter].SetActive(true);
        counter++;
        started = true;
    }

    void Update () {

    }

    void OnEnable () {

        // The first enable comes before Start, which shows the panel itself.
        if (!started) {
            return;
        }
        if (counter >= games_panels.Length) {
            counter = 0;
        }

        disbable_all_games_panels();
        games_panels[counter].SetActive(true);
        counter++;
    }

    public void disbable_all_games_panels(){

        for(int ii = 0 ; ii < games_panels.Length ; ii ++){
            games_panels[ii].SetActive(false);
        }
    }
}
