/*
 * Raises the hook 0.1 per frame while pressed and sinks it 0.05 otherwise, between y -7 and 7,
 * only while CameraWork.cameraWorkBool holds; isUp is static and shared.
 */
using UnityEngine;

public class FishFookMove : MonoBehaviour {

	static bool isUp = false;

	// Update is called once per frame
	void Update () {

		if(CameraWork.cameraWorkBool)
		{

			if(isUp)
			{
				if(this.transform.position.y <7)
				{
					transform.Translate(0,0.1f,0);	

				}	

			}

			if(!isUp)
			{
				if(this.transform.position.y > -7)
				{
					transform.Translate(0,-0.05f,0);	
				}	
			}
		}
	}
	
	void OnPress()
	{
		isUp = true;
	}

	void OnRelease()
	{
		isUp = false;
	}

	public static bool GetIsUP()
	{
		return isUp;
	}



}
