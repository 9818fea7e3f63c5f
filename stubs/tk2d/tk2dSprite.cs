// Stand-in for 2D Toolkit's sprites (tk2d), an engine plug-in no registry serves. Not its code:
// a plain replacement with blank placeholder art, where a sprite is a size and no pixels.
using UnityEngine;

/// <summary>A sprite's local bounds: the placeholder art.</summary>
public class tk2dSpriteDefinition
{
    private readonly Bounds _untrimmedBounds;

    public tk2dSpriteDefinition(Bounds untrimmedBounds)
    {
        _untrimmedBounds = untrimmedBounds;
    }

    public Bounds GetUntrimmedBounds() { return _untrimmedBounds; }
}

public class tk2dSprite : MonoBehaviour
{
    public Color color = Color.white;
    public Vector3 scale = Vector3.one;
    public tk2dSpriteDefinition definition = new tk2dSpriteDefinition(new Bounds());

    public tk2dSpriteDefinition GetCurrentSpriteDef() { return definition; }
}

public class tk2dSlicedSprite : tk2dSprite
{
    public Vector2 dimensions;
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
}
