/*
 * Activates the assigned Android indicator object when the component starts.
 */
using UnityEngine;

public class OnlineIndicatorScript : MonoBehaviour {

	[SerializeField]
	private GameObject androidIndicator;
	[SerializeField]
	private GameObject iOSIndicator;
	
	void Start() {
		androidIndicator.SetActive(true);
	}
	
	void OnEnable() {
	}
}
