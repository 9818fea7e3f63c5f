/*
 * Destroys every child of a transform, collecting all of them into a list before destroying any.
 */
using System.Collections.Generic;
using UnityEngine;

public static class UTransform
{
	public static void DestroyChildren(Transform t)
	{
		var items = new List<GameObject>();
		foreach (Transform child in t)
		{
			items.Add(child.gameObject);
		}
		foreach (GameObject item in items)
		{
			Object.Destroy(item);
		}
	}
}
