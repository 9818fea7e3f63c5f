/*
 * Static helpers for cloning and instantiating game objects, plus finding a child by name and
 * activating objects in bulk. Every method returns the new object already active, except
 * InstantiateAsset. The clone variants differ in which transform values they copy and whether the
 * clone joins the prototype's parent.
 */
using UnityEngine;

public class UGameObject
{
	/// <summary>
	/// Copies position and rotation only
	/// </summary>
	public static GameObject CloneWithPos(GameObject prototype)
	{
		var obj = (GameObject)Object.Instantiate(prototype);

		var t1 = obj.transform;
		var t2 = prototype.transform;
		t1.position = t2.position;
		t1.eulerAngles = t2.eulerAngles;

		obj.SetActive(true);
		return obj;
	}

	/// <summary>
	/// Copies scale
	/// </summary>
	public static GameObject CloneWithScale(GameObject prototype)
	{
		var obj = (GameObject)Object.Instantiate(prototype);

		var t1 = obj.transform;
		var t2 = prototype.transform;
		t1.position = t2.position;
		// The clone has no parent, so using lossyScale as its local scale gives it the prototype's
		// world scale. A child at scale 2 under a parent at scale 3 ends up at scale 6.
		t1.localScale = t2.lossyScale;
		t1.rotation = t2.rotation;

		obj.SetActive(true);
		return obj;
	}

	/// <summary>
	/// Copies position, rotation and sets the new object as the child of the same parent
	/// </summary>
	public static GameObject CloneInParent(GameObject prototype)
	{
		var obj = (GameObject)Object.Instantiate(prototype);

		var t1 = obj.transform;
		var t2 = prototype.transform;
		t1.position = t2.position;
		// Setting parent this way keeps the world position, so the clone stays where the prototype
		// is.
		t1.parent = t2.parent;

		obj.SetActive(true);
		return obj;
	}

	/// <summary>
	/// Copies local position, rotation and sets the new object as the child of the same parent
	/// </summary>
	public static GameObject CloneInParentWithPos(GameObject prototype)
	{
		var obj = (GameObject)Object.Instantiate(prototype);

		var t1 = obj.transform;
		var t2 = prototype.transform;
		// The parent is set first, so the local values copied next place the clone exactly as the
		// prototype sits in that parent.
		t1.parent = t2.parent;
		t1.localPosition = t2.localPosition;
		t1.localRotation = t2.localRotation;

		obj.SetActive(true);
		return obj;
	}

	/// <summary>
	/// Searches direct children only and returns the first name match, or null.
	/// </summary>
	public static Transform FindChild(Transform container, string name)
	{
		for (int i = 0; i < container.childCount; i++)
		{
			Transform child = container.GetChild(i);
			if (child.name == name) return child;
		}
		return null;
	}

	public static GameObject Instantiate(string prefabName, Vector3 pos, float angle=0)
	{
		return Instantiate(Resources.Load(prefabName), pos, angle);
	}

	public static GameObject Instantiate(Object original, Vector3 pos, float angle=0)
	{
		// The angle is in degrees about the z axis.
		var rot = Quaternion.AngleAxis(angle, new Vector3(0,0,1));
		var obj = (GameObject) Object.Instantiate(original, pos, rot);
		obj.SetActive(true);
		return obj;
	}

	public static GameObject Instantiate(Object original, Transform t)
	{
        var obj = (GameObject)Object.Instantiate(original, t.position, t.rotation);
        obj.SetActive(true);
		return obj;
	}

	public static GameObject InstantiateInParent(Object original, Transform parent, Vector3 localPos = new Vector3())
	{
		var obj = (GameObject)Object.Instantiate(original);
		Transform t = obj.transform;
		// Reparenting first means localPos is relative to the parent, with a default of the
		// parent's origin and no relative rotation.
		t.parent = parent;
		t.localPosition = localPos;
		t.localRotation = Quaternion.identity;
        obj.SetActive(true);
		return obj;
	}

	public static GameObject InstantiateInParent(string prefabName, Transform parent, Vector3 localPos = new Vector3())
	{
		return InstantiateInParent(Resources.Load(prefabName), parent, localPos);
	}

    public static GameObject Instantiate(string prefabName)
	{
		var obj = (GameObject)Object.Instantiate(Resources.Load(prefabName));
		obj.SetActive(true);
		return obj;
	}

    public static GameObject InstantiateAsset(string prefabName)
    {
        // Unlike the other methods, this one leaves the active state as it is in the prefab.
        return (GameObject)Object.Instantiate(Resources.Load(prefabName));
    }

	/// <summary>
	/// Set visible property for list of game objects
	/// </summary>
	/// <param name="list"></param>
	/// <param name="active"></param>
	public static void SetActive(GameObject[] list, bool active)
	{
		foreach (GameObject obj in list)
		{
			obj.SetActive(active);
		}
	}
}
