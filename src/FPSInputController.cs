/*
 * Maps two on-screen touch buttons to gun actions during play: Update shoots on a press of one and
 * zooms on release of the other, and OnGUI draws both. The GUI and store components come from the
 * object tagged ingamegui in Start.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

[RequireComponent(typeof(FPSController))]
public class FPSInputController : MonoBehaviour
{
    private GunHanddle gunHanddle;           // the script that handles action buttons

    public TouchScreenVal touchShoot;
    public TouchScreenVal touchZoom;
    public Texture2D ImgButton;

    public float TouchSensMult = 0.05f;

    InGameGUI gui_script;
    store store_script;


    void Start()
    {

        Screen.lockCursor = false;

        gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
        store_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<store>();
    }

    void Awake()
    {
        gunHanddle = GetComponent<GunHanddle>();
    }

    void Update()
    {
        if (gui_script.Mode != OperationMode.MODE_PLAYING) return;

        //ゲーム中のみ画像ボタン
        if (touchShoot.OnTouchPress())
        {
            gunHanddle.Shoot();
        }
        if (touchZoom.OnTouchRelease())
        {
            gunHanddle.Zoom();
        }
    }

    void OnGUI()
    {
        if (gui_script.Mode != OperationMode.MODE_PLAYING) return;
        // This check applies only to drawing; Update still acts on touches while the store is
        // selected.
        if (store_script.is_store_selected) return;

        touchShoot.Draw();
        touchZoom.Draw();
    }
}
