/// <summary>
/// PlayerPrefs keys shared by the game's scripts.
/// </summary>
public static class GameConstants
{
    /// <summary>
    /// The stored level; GameTime and Environment read the same key.
    /// </summary>
    public const string keyForLevel = "level";
}
