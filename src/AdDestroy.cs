/*
 * Removes this component from its GameObject on the first Start call.
 */
using UnityEngine;

public class AdDestroy : MonoBehaviour {
	void Start () {
		Destroy(this);
	}
}
