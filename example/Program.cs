using System;
using System.Linq;
using UnityEngine;

// Does Unity's part for one session: loads the menu, presses the menu's and the store's buttons to the
// mission and level given, taps the briefing, then aims at each enemy and fires until the level ends.
// Usage: dotnet run --project example -- MISSION LEVEL   (mission 0 or 1, level 1 to 10)
public static class Program
{
    public static int Main(string[] args)
    {
        int mission = args.Length > 0 ? int.Parse(args[0]) : 0;
        int level = args.Length > 1 ? int.Parse(args[1]) : 1;
        Scenes.Register();
        UnityEngine.Random.InitState(1);
        ToLevel(mission, level);
        TapBriefing();
        bool won = Play();
        Console.WriteLine("After " + Time.time.ToString("0.0") + " s: humvees " + GameManager.humvee_destroyed + ", helicopters " + GameManager.heli_destroyed + ", lions " + GameManager.soldier_killed + " down; health " + Scenes.named["health_text"].GetComponent<UnityEngine.UI.Text>().text);
        Console.WriteLine("Result: " + (won ? "won" : "lost") + " mission " + mission + " level " + level + " (level_no " + GameManager.level_no + ")");
        Console.WriteLine("total_coins: " + PlayerPrefs.GetInt("total_coins"));
        Console.WriteLine("levels_unlocked: " + PlayerPrefs.GetInt("levels_unlocked"));
        for (int i = 1; i <= 3; i++) Console.WriteLine("stars_value" + i + ": " + PlayerPrefs.GetString("stars_value" + i));
        Console.WriteLine("last URL opened: " + (Application.lastURL ?? "none"));
        Console.WriteLine("errors logged: " + Debug.errors.Count);
        return won ? 0 : 1;
    }

    // The menu loaded (if it is not), its buttons to the level, a medic pack bought, the level loaded.
    public static void ToLevel(int mission, int level)
    {
        if (Application.loadedLevel != 0 || Camera.main == null) Application.LoadLevel(0);
        Host.Step();
        main_menu_1 menu = Camera.main.GetComponent<main_menu_1>();
        if (!menu.Weapon_Selection.activeSelf)
        {
            menu.play_btn_presssed();
            menu.mission_btn_pressed(mission);
            menu.level_btn_pressed(level);
            Host.Step();
        }
        Console.WriteLine("Menu: mission " + mission + ", level " + level + " chosen; level_no " + GameManager.level_no + ", coins " + PlayerPrefs.GetInt("total_coins"));
        // The weapon panel's next button shows the store (a UnityEvent in the scene).
        menu.store_panel.SetActive(true);
        Host.Step();
        store_selection store = menu.store_panel.GetComponent<store_selection>();
        store.buy_medic_pack(Scenes.named["medic_buy"]);
        Console.WriteLine("Store: medic packs " + PlayerPrefs.GetInt("medic_pack_count") + ", coins " + PlayerPrefs.GetInt("total_coins"));
        store.play_btn_pressed();
        Host.Step();
        Console.WriteLine("Level scene loaded; time scale " + Time.timeScale + " until the briefing is tapped");
    }

    public static void TapBriefing()
    {
        Input.SetMouse(new Vector3(640, 400, 0), false, true);
        Host.Step();
    }

    // A frame's touches: a drag that turns the view by the given degrees, and a tap on the fire button.
    public static void AimAndFire(float yaw, float pitch)
    {
        float sen = GameObject.FindGameObjectWithTag("Player").GetComponent<FPSInputController>().TouchSensMult * PlayerPrefs.GetFloat("sen_value");
        Touch drag = new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(yaw / sen, -pitch / sen) };
        Touch fire = new Touch { fingerId = 1, phase = TouchPhase.Began, position = new Vector2(1160, 800 - 640) };
        Input.SetTouches(drag, fire);
        Host.Step();
    }

    // Each frame: drag the view toward the nearest enemy and tap the fire button, until the level ends.
    public static bool Play()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        for (int frame = 0; frame < 30 * 600; frame++)
        {
            if (Scenes.named["win_panel"].activeSelf) return true;
            if (Scenes.named["lose_panel"].activeSelf) return false;
            Vector3 eye = Camera.main.transform.position;
            GameObject target = GameObject.FindGameObjectsWithTag("Enemy").OrderBy(e => Vector3.Distance(e.transform.position, eye)).FirstOrDefault();
            if (target == null) { Host.Step(); continue; }
            Vector3 d = target.transform.position - eye;
            float yaw = (float)(Math.Atan2(d.x, d.z) * Mathf.Rad2Deg);
            float pitch = -(float)(Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg);
            Vector3 now = player.transform.localEulerAngles;
            AimAndFire(Turn(yaw - now.y), Turn(pitch - now.x));
        }
        return false;
    }

    static float Turn(float degrees) { degrees %= 360f; return degrees > 180f ? degrees - 360f : degrees < -180f ? degrees + 360f : degrees; }
}
