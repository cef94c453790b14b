/*
 * Cross-fades the shared background from one index to the next. A caller sets the next index with
 * SetNextIndex, then calls SetIsSwitch(true). Update advances the fade each frame until
 * IsEndSwitch reports true.
 */
using UnityEngine;

public class CommonBG
{
	const float timeInterval = 4.0f;				// 背景を何秒おきに切り替えるか？
    const float moveLength = 15.0f;					// 背景を1回の切り替えで何ドット動かすか？
	static int randIndex;							// 切り替え前の背景番号
	static int nextRandIndex;						// 切り替え後の背景番号
	static bool isSwitch;							// 切り替え中か？
	static float indexAlpha;						// 切り替え前のAlpha値
	static float nextIndexAlpha;					// 切り替え後のAlpha値

	public static void Init()
	{
		isSwitch = false;
		nextRandIndex = 0;
		indexAlpha = 1;
		nextIndexAlpha = 0;
	}

	public static void Update()
	{
		if (isSwitch)
		{
			nextIndexAlpha += Time.deltaTime;
			// The old background starts fading only once the new one has been rising for 0.5
			// seconds, so a switch lasts about 1.5 seconds.
			if (nextIndexAlpha >= 0.5f)
				indexAlpha -= Time.deltaTime;

			if (indexAlpha <= 0)
			{
				isSwitch = false;
				indexAlpha = 1;
				nextIndexAlpha = 0;
				randIndex = nextRandIndex;
				nextRandIndex = 0;
			}
		}
	}

	public static void Draw()
	{
	}

	public static int GetIndex()
	{
		return randIndex;
	}
	public static void SetIndex(int index)
	{
		randIndex = index;
	}
	public static void SetNextIndex(int index)
	{
		nextRandIndex = index;
	}
	public static void SetIsSwitch(bool isswitch)
	{
		isSwitch = isswitch;
	}
	public static bool IsEndSwitch()
	{
		return !isSwitch;
	}
}
