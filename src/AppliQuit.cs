using UnityEngine;

public class AppliQuit : MonoBehaviour {
	private bool oneTimeFlg;
	public GameObject Panels;

	void Start () {}

	void Update () {
		#if UNITY_ANDROID
		if (Application.platform == RuntimePlatform.Android && Input.GetKey (KeyCode.Escape)) {
			if (!oneTimeFlg) {
				SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
				oneTimeFlg = true;
				Panels.animation.Play ("AppliQuitYesNo");
			}
		}
		#endif
	}
	public void OnApplicationQuit() {
		Panels = null;
		Destroy (this);
	}

	void AppliQuitYes()
	{
		Application.Quit ();
	}
	void AppliQuitNo()
	{
		SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Modoru);
		oneTimeFlg = false;
		Panels.animation.Play ("AppliQuitNo");
	}

	void Destroy()
	{
		Panels = null;
	}
}
