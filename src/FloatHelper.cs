/*
 * Small interpolation and range-mapping helpers. The float Lerp does not clamp t, while the Vector
 * forms rely on Unity's clamping Lerp. The threshold overloads snap to the target once the result
 * is nearer than threshold, so repeated easing lands on it exactly. ConvertValueMinMax clamps
 * value's position to 0 to 1 and maps it onto a new range.
 */
using UnityEngine;

public class FloatHelper 
{
	public static float Lerp(float _from, float to , float t)
	{
		// A t outside 0 to 1 extrapolates past from or to.
		float res = (_from + ((to - _from) * t));
		return res;
	}

	public static float Lerp(float _from, float to , float t, float threshold)
	{
		float res = (_from + ((to - _from) * t));
		if (Mathf.Abs(res - to) < threshold)
		{
			res = to;
		}
		return res;
	}

	public static Vector2 Lerp(Vector2 from, Vector2 to, float t, float threshold)
	{
		Vector2 res = Vector2.Lerp (from, to, t);
		// Snaps to to once the result is within threshold of it, as the float form does.
		if ((res - to).magnitude < threshold)
		{
			res = to;
		}
		return res;
	}

	public static Vector3 Lerp(Vector3 from, Vector3 to, float t, float threshold)
	{
		Vector3 res = Vector3.Lerp (from, to, t);
		if ((res - to).magnitude < threshold)
		{
			res = to;
		}
		return res;
	}

	// 割合算出
	public static float CalcRate(float value, float min, float max)
	{
		return (value - min) / (max - min);
	}

	// 割合算出(clamp)
	public static float CalcRateClamp(float value, float min, float max)
	{
		return Mathf.Clamp(CalcRate(value, min, max), 0.0f, 1.0f);
	}

	// 数値(割合形式で格納されている)を別の上限下限を持つ数値へ変換(例：(0)から(1)の数値を(10)から(20)に変換)
	public static float ConvertValueMinMax(float value, float min, float max, float convertedMin, float convertedMax)
	{
		// Example: value 5 in the range 0 to 10 gives a rate of 0.5, and 0.5 × (20 − 10) + 10 = 15
		// in the range 10 to 20.
		return CalcRateClamp(value, min, max) * (convertedMax - convertedMin) + convertedMin;
	}
}
