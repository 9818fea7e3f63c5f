/// <summary>
/// A bonus with a lifetime, held by BonusCollection while Active.
/// </summary>
public interface ITimeBonusPolicy
{
    string Id { get; }

    bool Active { get; }

    void OnCatch(DuckBehaviour duck);

    void UpdateTime(float deltaTime);
}
