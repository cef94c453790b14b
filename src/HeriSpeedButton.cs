/*
 * While held, stops the button animation and runs herimove at four times speed; release restores
 * normal speed and replays the button motion.
 */
using UnityEngine;

public class HeriSpeedButton : MonoBehaviour {

	public Animation accelButton;
	public Animation heriSpeed;
		bool tapFlg;

	void OnTap ()
	{
		tapFlg = true;
		accelButton.animation.Stop("Button_Motion");
		heriSpeed.animation ["herimove"].speed = 4.0f;

	}

	void OnRelease ()
	{
		tapFlg = false;

		accelButton.animation.Play("Button_Motion");
		heriSpeed.animation ["herimove"].speed = 1.0f;

	}



}
