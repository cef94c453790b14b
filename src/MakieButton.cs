/*
 * Shows the makie count each frame. A push uses one item: it plays the sound, the sprite animation
 * and the particles and sets GlobalData.isFever. makieUseCheck allows one use per instance.
 */
using UnityEngine;

public class MakieButton : MonoBehaviour {

	public UILabel makieLabel;
	public UISprite makieSprite;

	bool makieUseCheck;

	// Use this for initialization
	void Start () {
		particleSystem.Stop();
		makieUseCheck = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		makieLabel.text = "" +ItemCount .makie;
	}

	void MakieButtonPush()
	{
		if(makieUseCheck){return;}

		// With a count of 0 nothing happens and the button stays usable.
		if(ItemCount.makie > 0 && !makieUseCheck)
		{
			SoundManager.Instance.PlaySE((int)Enums.SoundListSE.SE_MAKIE);
			makieSprite.animation.Play();
			particleSystem.Play();
			ItemCount.makie--;
			GlobalData.isFever = true;
			makieUseCheck = true;
		}
	}


}
