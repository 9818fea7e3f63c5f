/*
 * Tints every BackgroundTileScroller under this object and fades that tint to the monster
 * spawner's back color each time the hell circle changes. Start sets the starting color and
 * subscribes to the change event. OnHellCircleChanged restarts the fade from the previous target.
 * Update moves the fade forward only while the duck is moving.
 */
using UnityEngine;

public class BackColorBehaviour : BaseBehaviour
{
	private BackgroundTileScroller[] _backgrounds;
	private GameSession _session;
	private Color _debugColor;

	private float _colorLerp = 1;
	private Color _currentColor = Color.white;
	private Color _nextColor = Color.white;

	protected override void Start()
	{
		base.Start();

		_session = GameSession.Instance;
		_backgrounds = GetComponentsInChildren<BackgroundTileScroller>();

		BackColor = _currentColor = _nextColor = _session.MonsterSpawner.BackColor;
		_colorLerp = 1;

		_session.Events.HellCircleChanged += OnHellCircleChanged;
	}

	protected override void OnDestroy()
	{
		_session.Events.HellCircleChanged -= OnHellCircleChanged;
		base.OnDestroy();
	}

	private void OnHellCircleChanged()
	{
		_colorLerp = 0;
		// Starting the fade from the previous target, not from the blended color on screen, makes
		// a change during a fade jump to the old target first.
		_currentColor = _nextColor;
		_nextColor = _session.MonsterSpawner.BackColor;
	}

	public Color BackColor
	{
		get
		{
			if (_backgrounds != null)
			{
				// Only the first scroller is read, because the setter gives all of them the same
				// color.
				return _backgrounds[0].Color;
			}
			return Color.white;
		}
		set
		{
			foreach (BackgroundTileScroller background in _backgrounds)
			{
				background.Color = value;
			}
		}
	}

	#region BaseBehaviour overrides

	protected override void Update()
	{
		base.Update();

		float speed = GameSession.Instance.DuckSpeed;
		if (speed > 0.000000001f && _colorLerp < 1)
		{
			// The fade rate scales with duck speed. At a speed of 500 the step is 0.5 per second,
			// so a full fade takes two seconds; at 250 it takes four.
			float lerpChange = (speed/500)/2;
			_colorLerp = Mathf.Clamp01(_colorLerp + lerpChange * Time.deltaTime);
			BackColor = Color.Lerp(_currentColor, _nextColor, _colorLerp);
		}
	}
	#endregion

}
