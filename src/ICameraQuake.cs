using UnityEngine;

/// <summary>
/// A camera shake: GameCamera adds UpdatePos to its position each frame until IsActive is false.
/// </summary>
public interface ICameraQuake
{
    bool IsActive();

    Vector2 UpdatePos();
}
