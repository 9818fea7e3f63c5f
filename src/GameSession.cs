/// <summary>
/// The running game's shared state, reached by the behaviours through Instance.
/// </summary>
public class GameSession
{
    private static GameSession _instance;

    private readonly GameEvents _events = new GameEvents();
    private readonly MonsterSpawner _monsterSpawner;
    private readonly Profile _profile = new Profile();

    /// <summary>
    /// The duck's speed in units a second, set by the game.
    /// </summary>
    public float DuckSpeed;

    private GameSession()
    {
        _monsterSpawner = new MonsterSpawner(_events);
    }

    public static GameSession Instance
    {
        get { return _instance ?? (_instance = new GameSession()); }
    }

    public GameEvents Events
    {
        get { return _events; }
    }

    public MonsterSpawner MonsterSpawner
    {
        get { return _monsterSpawner; }
    }

    public Profile Profile
    {
        get { return _profile; }
    }
}
