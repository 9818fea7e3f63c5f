using UnityEngine;

/// <summary>
/// The circles of hell in the order the duck passes them, and their background colours.
/// </summary>
public static class GameBalance
{
    public static readonly string[] LevelNames =
    {
        "Limbo", "Lust", "Gluttony", "Greed", "Wrath", "Heresy", "Violence", "Fraud", "Treachery"
    };

    public static readonly Color[] CircleColors =
    {
        new Color(0.6f, 0.6f, 0.7f), new Color(0.9f, 0.4f, 0.6f), new Color(0.6f, 0.7f, 0.3f),
        new Color(0.9f, 0.8f, 0.3f), new Color(0.9f, 0.3f, 0.2f), new Color(0.7f, 0.4f, 0.2f),
        new Color(0.7f, 0.1f, 0.1f), new Color(0.4f, 0.3f, 0.6f), new Color(0.5f, 0.8f, 0.9f)
    };
}
