/*
 * Caps the frame rate at 60 and, about once a second, shows the elapsed time and the number of
 * frames counted in it.
 */
using UnityEngine;

public class FpsCounter:MonoBehaviour {
	public int count=0;          // フレームのカウント用
	public float  t=0;                 // 時間のカウント値
	public string info=string.Empty;   // 画面表示する文字

	void Awake () {
		Application.targetFrameRate = 60; 

	}
	void Update () {
		// 時間計測
		t+=Time.deltaTime; // 時間計測
		count++;          // フレーム毎にカウント

		// The shown time is slightly over 1 because the last frame's delta is included.
		if(t>=1.0f){       // 1秒ごとに画面に情報を表示
			info=t+" : "+count+" count";
			t =0;       // タイマーリセット
			count=0;    // カウントリセット
		}
	}
	
	
	void OnGUI(){     // 画面になにか出力する時に呼ばれる
		GUILayout.Label(info);

	}

	
}
