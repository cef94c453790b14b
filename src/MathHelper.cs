/*
 * Helpers for angle wrapping and conversion, the direction between two points, and truncating a
 * value to a given number of decimal places.
 */
using UnityEngine;
public class MathHelper {
    /// <summary>
    /// Wraps into [0, 2π) by adding or subtracting 2π one step at a time. For example, -π/2 becomes
    /// 3π/2.
    /// </summary>
    public static float ClampAngle(float angle) {
        while (angle < 0) angle += Mathf.PI * 2;
        while (angle >= Mathf.PI * 2) angle -= Mathf.PI * 2;

        return angle;
    }

    /// <summary>
    /// 度をラジアンに変換
    /// </summary>
    /// <param name="angle"></param>
    /// <returns></returns>
    public static float DegreeToRadian(float angle) {
        return angle * Mathf.PI / 180.0f;
    }

    /// <summary>
    /// ラジアンを度に変換
    /// </summary>
    /// <param name="angle"></param>
    /// <returns></returns>
    public static float RadianToDegree(float angle) {
        return angle * 180.0f / Mathf.PI;
    }

    /// <summary>
    /// 2点間の角度を算出
    /// </summary>
    /// <param name="_from"></param>
    /// <param name="_to"></param>
    /// <returns></returns>
    public static float GetPositionDegree(Vector2 _from, Vector2 _to) {
        Vector2 vec = _to - _from;
        // Atan2 takes y first and returns radians in (-π, π], so the result is in (-180, 180]
        // degrees.
        return RadianToDegree(Mathf.Atan2(vec.y, vec.x));
    }


    /// <summary>
    /// 指定桁未満切り捨て
    /// </summary>
    public static double ToRoundDown(double dValue, int iDigits) {
        // Truncates toward zero. With 2 digits, 1.239 gives Floor(123.9)/100 = 1.23, and -1.239
        // gives Ceiling(-123.9)/100 = -1.23.
        double dCoef = System.Math.Pow(10, iDigits);

        return dValue > 0 ? System.Math.Floor(dValue * dCoef) / dCoef :
                            System.Math.Ceiling(dValue * dCoef) / dCoef;
    }
}
