/*
 * Classifies single characters as full-width or half-width, for layout of mixed Japanese and ASCII
 * text.
 */
using System;
using System.Text;
using UnityEngine;

public class CharHelper
{
    static Encoding sjisEnc = Encoding.Default;

    /// <summary>
    /// 渡された文字が全角(日本語)かチェック
    /// </summary>
    /// <param name="c">チェック対象文字</param>
    /// <returns>全角:true 半角:false</returns>
    public static bool IsZenkaku(Char c)
    {
        // A character counts as full-width when the system default encoding spends two bytes on
        // it.
        string x = c + string.Empty;    // 対象文字をstring型に変換
        int x1 = sjisEnc.GetByteCount(x);  // バイト数を取得
        return x1 == x.Length * 2; // 全角か半角かをboolで返す
    }

    // 渡された文字が半角(数値,英語,記号)かチェック
    public static bool IsHankaku(Char c)
    {
        // 半角スペース含む記号,英語,数値チェック
        if (0x20 <= c && c <= 0x7e) return true;
        // Half-width katakana from ｱ to ﾝ also count as half-width.
        if (0xff71 <= c && c <= 0xff9d) return true;

        return false;
    }
}
