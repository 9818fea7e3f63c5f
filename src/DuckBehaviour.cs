/// <summary>
/// The duck, the player's actor.
/// </summary>
public class DuckBehaviour : BaseActorBehaviour
{
}
