using UnityEngine;

/// <summary>
/// MonoBehaviour base that lazily caches its GameObject and a Transform2D wrapper built from it on
/// first access. OnDestroy drops both caches; subclasses override the virtual message methods and
/// call base.
/// </summary>
public class BaseBehaviour : MonoBehaviour {
	public Transform2D Origin {
		get { return _origin ?? (_origin = new Transform2D(TheObject)); }
	}

	public GameObject TheObject {
		get { return _theObject ?? (_theObject = gameObject); }
	}

	private Transform2D _origin;
	private GameObject _theObject;

	protected virtual void Awake() {
	}

	protected virtual void OnDestroy() {
		_theObject = null;
		_origin = null;
	}

	protected virtual void Start() {
	}

	protected virtual void Update() {
	}

	protected virtual void LateUpdate() {
	}

	protected virtual void OnLevelWasLoaded(int level) {
	}

	protected virtual void OnDrawGizmos() {
	}
}
