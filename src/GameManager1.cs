/// <summary>
/// Flags that outlive a scene load: the menu's sound settings, and whether the menu opens straight
/// on weapon selection.
/// </summary>
public class GameManager1 {
	public static bool make_weapon_selection;
	public static bool isMusicMute;
	public static bool isSoundMute;
}
