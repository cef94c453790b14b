using UnityEngine;

public class AnimationFinishDestroy : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		//アニメーションが終了している場合に自身を消す
		if (!animation.isPlaying)
		{
			Destroy (this.gameObject);
		}
	}
}
