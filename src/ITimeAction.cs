/// <summary>
/// A piece of timed work that TimeActions or TimeActionsQueue advances until it turns inactive.
/// </summary>
public interface ITimeAction
{
    bool IsActive();

    void Update(float deltaTime);
}
