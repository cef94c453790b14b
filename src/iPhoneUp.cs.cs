using UnityEngine;

public class iPhoneUp : MonoBehaviour
{
	// ボタンに登録してるオブジェクトを確認するために必要
	public GameObject iPhoneIcon;
	public GameObject androidIcon;

	void Awake ()
	{
		#if UNITY_IPHONE
			GameObject icon = Instantiate (this.iPhoneIcon) as GameObject;

			Debug.Log (icon);
		#else
			GameObject icon = Instantiate (this.androidIcon) as GameObject;
			Debug.Log (icon);
		
		#endif
		
		UIButtonMessage[] buttonScripts = GameObject.Find("ReturnBtn").GetComponents<UIButtonMessage>();
		
		for (int i = 0; i < buttonScripts.Length; i ++)
		{
			if(buttonScripts[i].target == null)
			{
				buttonScripts[i].target = icon;
			}
		}
	}
}
