using UnityEngine;

/// <summary>
/// Plays "herimove" while the camera is running and stops it once a catch stops the camera.
/// </summary>
public class MovePlayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (CameraWork.cameraWorkBool) {
			this.animation.Play("herimove");
				
		}else {
			this.animation.Stop("herimove");
		
		}
	}
}
