/*
 * Unity component whose Start and Update are empty; it adds no behaviour.
 */
using UnityEngine;

public class AreaMapBool : MonoBehaviour {
	void Start () {
	}

	void Update () {
	}
}
