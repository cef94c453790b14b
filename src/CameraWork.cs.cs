/*
 * Plays the "CameraWork" animation clip on start and sets the static cameraWorkBool once the clip
 * stops. isCameraAnim keeps that from happening twice.
 */
using UnityEngine;

public class CameraWork : MonoBehaviour
{
	public static bool cameraWorkBool = false;
	
	private bool isCameraAnim;
	
	void Start()
	{
		cameraWorkBool = false;
		isCameraAnim = false;
		
    	animation.Play("CameraWork");
	}
	
	void Update()
	{
		if(!animation.IsPlaying("CameraWork") && !isCameraAnim)
		{
			isCameraAnim = true;
			cameraWorkBool = true;
		}
	}
	
	void CameraWorkSkip()
	{
		if(!cameraWorkBool)
		{
			// Jumps the clip to 7 seconds. The flag is set here only if the clip has already
			// stopped; otherwise Update sets it.
			animation["CameraWork"].time = 8-1;
			if(!animation.IsPlaying("CameraWork") && !isCameraAnim)
			{
				isCameraAnim = true;
				cameraWorkBool = true;
			}
		}
	}
}
