using UnityEngine;

/// <summary>
/// Tracks the circle of hell the duck is in: an index into GameBalance's circles.
/// </summary>
public class MonsterSpawner
{
    private readonly GameEvents _events;
    private int _index;

    public MonsterSpawner(GameEvents events)
    {
        _events = events;
    }

    public int Index
    {
        get { return _index; }
    }

    public Color BackColor
    {
        get { return GameBalance.CircleColors[_index]; }
    }

    /// <summary>
    /// Moves to the next circle and raises HellCircleChanged; at the last circle nothing happens.
    /// </summary>
    public void NextCircle()
    {
        if (_index < GameBalance.LevelNames.Length - 1)
        {
            _index++;
            _events.OnHellCircleChanged();
        }
    }
}
