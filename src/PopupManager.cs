/*
 * Opens prefab popups stacked in depth, each centered on screen with a large box collider and an
 * optional overlay from the config. Each new popup goes one depth step in front of the depth
 * recorded for the last popup, or at the config's start depth when none is open. OnActivate runs
 * when the first popup opens, and OnDeactivate runs when the last one closes.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Utility to create multiple popups.
/// Pops up in top of the scene.
/// </summary>
public class PopupManager
{
	private IPopupConfig _config = new DefaultPopupConfig();

	private readonly List<Popup> _popups = new List<Popup>();
	private static PopupManager _instance;

	private PopupManager()
	{
	}

	public static PopupManager Instance
	{
		get { return _instance ?? (_instance = new PopupManager()); }
	}

	public void Configure(IPopupConfig config)
	{
		_config = config ?? new DefaultPopupConfig();
	}

	public GameObject OpenPopup(string prefabName)
	{
		var popupObject = (GameObject)Object.Instantiate(Resources.Load(prefabName));
		popupObject.SetActive(true);

		Vector3 origPos = popupObject.transform.position;
		Bounds bounds = BoundUntils.Compute(popupObject);

		Log.Info("min: " + bounds.min);
		Log.Info("max: " + bounds.max);

		// bring popup to the screen center
		Vector3 center = _config.ScreenCenter();
		// This puts the center of the bounds on the screen center. For example, bounds min (0,0),
		// size (4,2) and screen center (10,5) move the object by (8,4).
		Vector3 popupPos = popupObject.transform.position + (center - bounds.min) - bounds.size / 2;

		// create collider
		var collider = new GameObject("PopupCollider");
		var boxCollider = collider.AddComponent<BoxCollider>();
		Vector3 colliderSize = _config.ScreenSize() * 1.5f;
		var colliderCenter = bounds.center;
		// The collider sits half a depth step past the popup's largest z and is sized to 1.5 times
		// the screen.
		colliderCenter.z = bounds.max.z + _config.PopupDepthStep() / 2;
		// The center is relative to the popup's original position because the collider object is
		// later moved to the popup's new position.
		boxCollider.center = colliderCenter - origPos;
		boxCollider.size = colliderSize;

		float lastDepth = GetLastDepth(); 
		Log.Info("last depth: " + lastDepth);

		// bring popup to right place in front
		popupPos.z = lastDepth - bounds.max.z - _config.PopupDepthStep();
		float popupDepth = popupPos.z + bounds.min.z;
		popupObject.transform.position = popupPos;
		collider.transform.position = popupPos;

		// create background to visualize modal dialog
		var back = _config.CreateWindowBack();
		if (back != null)
		{
			back.SetActive(true);
			popupPos.z += _config.PopupDepthStep() / 2;
			back.transform.position = popupPos;
		}

		var popup = new Popup(popupObject, collider, back, popupDepth);
		_popups.Add(popup);

		if (_popups.Count == 1)
		{
			_config.OnActivate();
		}

		return popupObject;
	}

	private float GetLastDepth()
	{
		if (_popups.Count > 0)
		{
			var lastPopup = _popups[_popups.Count - 1];
			return lastPopup.Depth;
		}
		return _config.StartDepth();
	}

	public void ClosePopup(GameObject popupObject)
	{
		// find popup
		Popup popup = _popups.Find(p => p.GameObject == popupObject);
		if (popup != null)
		{
			_popups.Remove(popup);
			popup.Destroy();

			if (_popups.Count == 0)
			{
				_config.OnDeactivate();
			}
		}
	}

	public void DestroyAll()
	{
		Log.Info("destroy popups");
		// remove all
		foreach (Popup popup in _popups)
		{
			popup.Destroy();
		}
		if (_popups.Count > 0)
		{
			_config.OnDeactivate();
		}
		_popups.Clear();
	}

	private class Popup
	{
		public readonly GameObject GameObject;
		public readonly GameObject Collider;
		public readonly GameObject Overlay;
		public readonly float Depth;

		public Popup(GameObject gameObject, GameObject collider, GameObject overlay, float popupDepth)
		{
			this.GameObject = gameObject;
			this.Depth = popupDepth;
			Collider = collider;
			Overlay = overlay;
		}

		public void Destroy()
		{
			Object.Destroy(GameObject);
			Object.Destroy(Collider);
			if (Overlay) Object.Destroy(Overlay);
		}
	}

	public bool IsActive
	{
		get { return _popups.Count > 0; }
	}
}
