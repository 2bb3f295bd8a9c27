/// <summary>
/// Holds the Mode value 0, which the tests compare with InGameGUI.Mode after the game starts.
/// </summary>
public static class GUImode {
	public const int playing = 0;
}
