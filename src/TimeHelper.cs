/*
 * Returns a fixed frame step of 1/60 second (about 0.0167) instead of the measured frame time, so
 * every frame advances timing equally.
 */
using UnityEngine;

//=========================================================
/// <summary>
/// 時刻操作のヘルパー
/// </summary>
//=========================================================
public class TimeHelper {
	//=========================================================
	/// <summary>
	/// 1フレームの間隔を決める
	/// </summary>
	//=========================================================
	public static float GetDeltaTime()
	{
		return 1f / 60f;
	}
}
