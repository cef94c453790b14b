using UnityEngine;

public class AnimTensionGauge : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// 50–70 plays the second gauge stage and 70–100 the third. Play is called again every
		// frame while the value stays in range; below 50 and at 100 or more nothing is played.
		if (HitAction.tension >= 50.0f && HitAction.tension < 70.0f)
			animation.Play("tension_trans2");
		if (HitAction.tension >= 70.0f && HitAction.tension < 100.0f)
			animation.Play("tension_trans3");
	}
}
