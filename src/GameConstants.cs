/// <summary>
/// Names shared by the scripts.
/// </summary>
public static class GameConstants
{
    /// <summary>
    /// PlayerPrefs key of the chosen level, written by LevelController.
    /// </summary>
    public const string keyForLevel = "LevelNo";
}
