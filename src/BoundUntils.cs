using UnityEngine;

public static class BoundUntils
{
    /// <summary>
    /// World bounds enclosing the tk2d sprites of the object and its children; the object's
    /// position when it has none.
    /// </summary>
    public static Bounds Compute(GameObject obj)
    {
        var sprites = obj.GetComponentsInChildren<tk2dSprite>();
        if (sprites.Length == 0)
            return new Bounds(obj.transform.position, Vector3.zero);

        var bounds = new Bounds(Corner(sprites[0], false), Vector3.zero);
        foreach (var sprite in sprites)
        {
            bounds.Encapsulate(Corner(sprite, false));
            bounds.Encapsulate(Corner(sprite, true));
        }
        return bounds;
    }

    private static Vector3 Corner(tk2dSprite sprite, bool max)
    {
        var local = sprite.GetCurrentSpriteDef().GetUntrimmedBounds();
        return sprite.transform.TransformPoint(Vector3.Scale(max ? local.max : local.min, sprite.scale));
    }
}
