/*
 * Keeps a vertical strip of randomly chosen sprites filling the camera view as it scrolls down.
 * Each frame, Move turns duck speed, frame time and a scale factor into an offset. UpdateByOffset
 * shifts the sprites down by that offset and drops those that have passed the camera bottom.
 * AppendStripSprites then adds clones, each after a random gap, until the strip reaches the camera
 * top. Subclasses can change how sprites are appended and react when one is dropped.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackgroundTileScroller : BaseBehaviour
{
	[SerializeField] private GameObject[] _sourceSprites;

	[SerializeField] private float _minDistance;
	[SerializeField] private float _maxDistance;

	[SerializeField] private float _speedScale = 1.0f;

	private readonly List<SpriteWrapper> _currentSprites = new List<SpriteWrapper>();
	private Color _color = Color.white;

	protected override void Start()
	{
		base.Start();

		// An offset of 0 moves nothing; it only fills the view at start.
		UpdateByOffset(0);
	}

	public virtual Color Color
	{
		get { return _color; }
		set
		{
			_color = value;
			foreach (SpriteWrapper s in _currentSprites)
			{
				s.SetColor(_color);
			}
		}
	}

	protected virtual void UpdateByOffset(float offset)
	{
		float bottom = GameCamera.Instance.Bottom;

		// move sprites
		float lastPos = bottom;
		for (int i = _currentSprites.Count - 1; i >= 0; i--)
		{
			SpriteWrapper sprite = _currentSprites[i];
			sprite.Origin.PosY -= offset;
		}

		if (_currentSprites.Count > 0)
		{
			SpriteWrapper lastSprite = _currentSprites[_currentSprites.Count - 1];
			// New sprites continue from the top edge of the newest sprite, measured before any
			// sprite is removed. With no sprites, the strip starts at the camera bottom.
			lastPos = lastSprite.Origin.PosY + lastSprite.GetSize().y;
		}

		// destroy invisible sprites
		for (int i = _currentSprites.Count - 1; i >= 0; i--)
		{
			SpriteWrapper sprite = _currentSprites[i];
			if (sprite.Origin.PosY + sprite.GetSize().y < bottom)
			{
				OnSpriteDestroyed(sprite);
				sprite.Destroy();
				_currentSprites.RemoveAt(i);
			}
		}

		AppendStripSprites(lastPos);
	}

	protected virtual void OnSpriteDestroyed(SpriteWrapper s)
	{
	}

	protected virtual void AppendStripSprites(float lastSpritePos)
	{
		// add new pattern
		float top = GameCamera.Instance.Top;
		while (lastSpritePos < top)
		{
			SpriteWrapper sprite = CreateNextSprite();
			float distance = Random.Range(_minDistance, _maxDistance);

			sprite.Origin.PosY = lastSpritePos + distance;
			lastSpritePos += sprite.GetSize().y + distance;
		}
	}

	protected SpriteWrapper CreateNextSprite()
	{
		GameObject sourceSprite = _sourceSprites[Random.Range(0, _sourceSprites.Length)];
		var obj = new SpriteWrapper(UGameObject.CloneInParent(sourceSprite));
		obj.Origin.Scale = new Vector2(1, 1);
		obj.SetColor(_color);

		_currentSprites.Add(obj);
		return obj;
	}

	#region BaseBehaviour overrides

	protected override void Update()
	{
		base.Update();

		Move();
	}

	protected virtual void Move()
	{
		UpdateByOffset(GameSession.Instance.DuckSpeed*Time.deltaTime*_speedScale);
	}

	#endregion
}
