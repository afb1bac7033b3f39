/*
 * Keeps the set of objects registered on a balance platform; registering an object twice leaves
 * one entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class BalancingScript : MonoBehaviour {
	public HashSet<GameObject> objectsOnPlatform = new HashSet<GameObject>();

	public void RegisterGameObjectOnBalancePlatform(GameObject obj) {
		objectsOnPlatform.Add(obj);
	}
}
