using UnityEngine;

/// <summary>
/// A sprite object of a scroller: the GameObject, its 2D transform and its tk2dSprite.
/// </summary>
public class SpriteWrapper
{
    private readonly GameObject _target;
    private readonly Transform2D _origin;
    private readonly tk2dSprite _sprite;

    public SpriteWrapper(GameObject target)
    {
        _target = target;
        _origin = new Transform2D(target);
        _sprite = target.GetComponent<tk2dSprite>();
    }

    public GameObject Target
    {
        get { return _target; }
    }

    public Transform2D Origin
    {
        get { return _origin; }
    }

    public void SetColor(Color color)
    {
        _sprite.color = color;
    }

    public Vector2 GetSize()
    {
        return USprite.GetSize(_sprite);
    }

    public void Destroy()
    {
        Object.Destroy(_target);
    }
}
