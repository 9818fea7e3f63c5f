/// <summary>
/// An actor that reacts when it collides with another actor.
/// </summary>
public abstract class CollidedActorBehaviour : BaseActorBehaviour
{
    public abstract bool OnCollidedWithOther(BaseActorBehaviour other);
}
