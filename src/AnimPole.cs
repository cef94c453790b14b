/*
 * Plays the default animation on each frame the primary mouse button is held.
 */
using UnityEngine;

public class AnimPole : MonoBehaviour {
	void Start () {
	}

	void Update () {
		if(Input.GetMouseButton(0))
		{
			animation.Play();
		}
	}
}
