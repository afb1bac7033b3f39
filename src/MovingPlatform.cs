/*
 * Keeps the objects registered on a moving platform; duplicates collapse in the set.
 */
using System.Collections.Generic;
using UnityEngine;

public class MovingPlatform : MonoBehaviour {
	public HashSet<GameObject> objectsOnPlatform = new HashSet<GameObject>();

	public void RegisterGameObjectOnPlatform(GameObject obj) {
		objectsOnPlatform.Add(obj);
	}
}
