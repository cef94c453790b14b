/*
 * Copies the texture of the attached GUITexture into background when the component starts.
 */
using UnityEngine;

public class AnimatedTex : MonoBehaviour {

	// 背景は動かさない
	public Texture background;
	
	void Start ()
	{
		background = GetComponent<GUITexture> ().texture;

	}

    void OnGUI () {
    }
}
