/// <summary>
/// A state held by StateHolder: entered when set, exited when replaced.
/// </summary>
public interface IState
{
    void Enter();

    void Exit();
}
