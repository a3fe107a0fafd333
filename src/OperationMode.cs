/// <summary>
/// Values of InGameGUI.Mode. Anything else (game_starter uses -1) means not playing.
/// </summary>
public class OperationMode {
	public const int MODE_PLAYING = 0;
}
