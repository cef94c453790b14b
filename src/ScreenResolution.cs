using UnityEngine;

public class ScreenResolution : MonoBehaviour {
	
	public int ScreenWidth ;
	public int ScreenHeight ;
	
	// Use this for initialization
	void Awake()
	{
		// Only standalone desktop players are resized, as windowed mode; editor and mobile builds
		// keep their own size.
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.LinuxPlayer)
		{
			Screen.SetResolution(ScreenWidth,ScreenHeight,false);
		}
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
