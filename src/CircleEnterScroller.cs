/// <summary>
/// Shows a banner sprite at the camera top each time the hell circle changes, labelled with the
/// level name at the spawner's index, and adds no other sprites. Above a duck speed of 500, it sets
/// the "circle_enter" time scale to 500 divided by the speed, for example 0.5 at a speed of 1000.
/// Dropping a banner resets the scale to 1.
/// </summary>
public class CircleEnterScroller : BackgroundTileScroller
{
	private TimeScale _timeScale;

	protected override void Start()
	{
		base.Start();
		_timeScale = TimeManager.Instance.GetScaleItem("circle_enter");
		GameSession.Instance.Events.HellCircleChanged += OnCircleChanged;
	}

	private void OnCircleChanged()
	{
		SpriteWrapper sprite = CreateNextSprite();
		sprite.Origin.PosY = GameCamera.Instance.Top;
		if (GameSession.Instance.DuckSpeed > 500)
		{
			_timeScale.Scale = 500 / GameSession.Instance.DuckSpeed;
		}

		tk2dTextMesh text = sprite.Target.GetComponentInChildren<tk2dTextMesh>();
		int levelIndex = GameSession.Instance.MonsterSpawner.Index;
		text.text = GameBalance.LevelNames[levelIndex];
	}

	protected override void OnDestroy()
	{
		GameSession.Instance.Events.HellCircleChanged -= OnCircleChanged;
		base.OnDestroy();
	}

	protected override void AppendStripSprites(float lastSpritePos)
	{
	}

	protected override void OnSpriteDestroyed(SpriteWrapper s)
	{
		_timeScale.Scale = 1;
	}
}
