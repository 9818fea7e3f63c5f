/*
 * Scrolls a two-layer background by moving a fixed set of sprites each frame instead of creating
 * new ones. BackTileLine stacks two copies of one sprite vertically and wraps them with a modulo
 * of the accumulated offset. BackgroundBehaviour drives one line for the back at duck speed. It
 * also drives two fire lines placed side by side, which drift sideways at a constant rate and fall
 * 600 units per second faster than the duck.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackTileLine
{
	private Vector2 _backSize;

	private readonly List<GameObject> _backSprites = new List<GameObject>();
	private readonly List<Transform2D> _transforms = new List<Transform2D>();

	public BackTileLine(GameObject backProto)
	{
		// measure proto size
		_backSize = USprite.GetSize(backProto.GetComponent<tk2dSprite>());
		Log.Info("back size: " + _backSize);

		// create back infinite line
		_backSprites.Add(backProto); // reuse current object
		_backSprites.Add(UGameObject.CloneWithPos(backProto));

		foreach (GameObject obj in _backSprites)
		{
			_transforms.Add(new Transform2D(obj));
		}
	}

	public Vector2 BackSize
	{
		get { return _backSize; }
	}

	/// <summary>
	/// Example: a segment height of 200 and a verticalPos of 450 give a top of 50. The two copies
	/// then start 50 below the camera bottom and 150 above it.
	/// </summary>
	public void Arrange(float verticalPos, float offsetX)
	{
		// top segment offset within one segment height
		float top = verticalPos % _backSize.y;
		// bottom is on top minus one segment
		float bottom = GameCamera.Instance.Bottom - top;

		foreach (Transform2D t in _transforms)
		{
			t.GlobalPos = new Vector2(offsetX, bottom);
			bottom += _backSize.y;
		}
	}

}

public class BackgroundBehaviour : BaseBehaviour
{
	// background speed in its texture space
	private const float FireSpeedX = 1000;
	private const float FireSpeedRation = 0.6f;

	[SerializeField] private GameObject _backProto;
	[SerializeField] private GameObject _fireProto;

	private float _backOffset;
	private float _fireOffsetX;
	private float _fireOffsetY;

	private BackTileLine _backLine;
	private List<BackTileLine> _fireLines = new List<BackTileLine>();

	protected override void Awake()
	{
		base.Awake();

		_backLine = new BackTileLine(_backProto);

		_fireLines.Add(new BackTileLine(_fireProto));
		// The second fire line gets its own clone of the prototype, so the two lines can sit one
		// tile width apart.
		_fireLines.Add(new BackTileLine(UGameObject.CloneWithPos(_fireProto)));
	}

	#region BaseBehaviour overrides

	protected override void Update()
	{
		_backOffset += Time.deltaTime*GameSession.Instance.DuckSpeed;
		_fireOffsetX += Time.deltaTime*FireSpeedX;
		_fireOffsetY += Time.deltaTime*(600f + GameSession.Instance.DuckSpeed);

		// manual tiling
		_backLine.Arrange(_backOffset, 0);

		float fireWidth = _fireLines[0].BackSize.x;
		// The modulo keeps the sideways offset within one tile. For a width of 300 and an offset
		// of 1000, the lines start at x = -200 and x = 100.
		float offsetX = _fireOffsetX%fireWidth;
		float x = offsetX - fireWidth;
		foreach (BackTileLine fireLine in _fireLines)
		{
			fireLine.Arrange(_fireOffsetY, x);
			x += fireWidth;
		}
	}
	#endregion

}
