/// <summary>
/// The player's saved progress.
/// </summary>
public class Profile
{
    /// <summary>
    /// 1 once the full game is bought, else 0.
    /// </summary>
    public readonly PersistedInt UnlockedGame = new PersistedInt("unlocked_game");

    public readonly PersistedInt TotalMoney = new PersistedInt("total_money");
}
