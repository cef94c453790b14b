/*
 * Holds the shared palette of named display colors, each built once when the class is first used
 * and read-only afterwards. Every entry passes 0–255 channel values to ColorHelper.RGBA2Color,
 * which divides each by 255. So an alpha of 255 gives a fully opaque color, and HalfBlack's alpha
 * of 128 gives about 0.502. Callers read these fields directly instead of creating Color values
 * inline, so changing one value here recolors every place that uses that name.
 */
using UnityEngine;

/// <summary>
/// Because Color is a struct, each field hands callers its own value. Editing the color a caller
/// receives never changes the shared palette entry, and the readonly fields themselves cannot be
/// reassigned after type initialization.
/// </summary>
public class Colors
{
    // 日吉オレンジ
    public static readonly Color Orange = ColorHelper.RGBA2Color(253, 179, 64, 255);

    // デッキオレンジ
    public static readonly Color DeckOrange = ColorHelper.RGBA2Color(255, 100, 0, 255);

    // リザルトオレンジ
    public static readonly Color OrangeBlack = ColorHelper.RGBA2Color(112, 47, 15, 255);

    // 日吉イエロー
    public static readonly Color Yellow = ColorHelper.RGBA2Color(255, 225, 64, 255);

    // 薄い日吉イエロー
    public static readonly Color LightYellow = ColorHelper.RGBA2Color(255, 225, 128, 255);

    // 表示用の日吉青
    public static readonly Color TitleBlue = ColorHelper.RGBA2Color(186, 246, 248, 255);

    // バージョン表示用
    public static readonly Color TitleVersionColor = ColorHelper.RGBA2Color(0, 0, 0, 255);

    // 黒半透明
    public static readonly Color HalfBlack = ColorHelper.RGBA2Color(0, 0, 0, 128);

    // 表示用の黄色
    public static readonly Color NameYellow = ColorHelper.RGBA2Color(255, 255, 160, 255);


    // 表示用の黄色緑
    public static readonly Color NameYellowGreen = ColorHelper.RGBA2Color(160, 255, 48, 255);

    // 表示用の薄い黄緑
    public static readonly Color NameLightGreen = ColorHelper.RGBA2Color(160, 255, 160, 255);

    // 半透明用のグレー
    public static readonly Color Gray = ColorHelper.RGBA2Color(160, 160, 160, 255);

    // 要注意(赤)
    public static readonly Color WarningRed = ColorHelper.RGBA2Color(255, 64, 48, 255);

    // ミニゲーム用の薄めなピンク
    public static readonly Color Pink = ColorHelper.RGBA2Color(255, 153, 204, 255);

    // ミニゲーム用の薄めな空色
    public static readonly Color SkyBlue = ColorHelper.RGBA2Color(72, 238, 255, 255);

    // ミニゲーム用の濃い瑠璃色
    public static readonly Color CeruleanBlue = ColorHelper.RGBA2Color(11, 43, 215, 255);

    // ミニゲーム用の薄赤
    public static readonly Color LightRed = ColorHelper.RGBA2Color(255, 108, 108, 255);

    // ミニゲーム用の薄ピンク
    public static readonly Color LightPink = ColorHelper.RGBA2Color(255, 160, 225, 255);

    // ミニゲーム用の薄青
    public static readonly Color LightBlue = ColorHelper.RGBA2Color(120, 166, 255, 255);

    // ワーニングレッド
    public static readonly Color DarkRed = ColorHelper.RGBA2Color(160, 0, 0, 255);
    
    // ダークダークレッド
    public static readonly Color DarkDarkRed = ColorHelper.RGBA2Color(30, 0, 0, 255);

    // ハワイアンブルー
    public static readonly Color HawaiianBlue = ColorHelper.RGBA2Color(135, 214, 245, 255);

    // ダークハワイアンブルー
    public static readonly Color DarkHawaiianBlue = ColorHelper.RGBA2Color(32, 53, 61, 255);

    // 時間表示色
    public static readonly Color TimeColor = ColorHelper.RGBA2Color(32, 120, 255, 255);

    // SCORE 表示色
    public static readonly Color ScoreColor = ColorHelper.RGBA2Color(128, 160, 245, 255);

    // ZP 表示色
    public static readonly Color ZpColor = ColorHelper.RGBA2Color(32, 255, 64, 255);

    // 血文字色
    public static readonly Color BloodColor = ColorHelper.RGBA2Color(220, 0, 0, 255);

    // アイテム色
    public static readonly Color ItemColor = ColorHelper.RGBA2Color(250, 160, 16, 255);

    // スピネル系の赤
    public static readonly Color SpinelRed = ColorHelper.RGBA2Color(235, 121, 136, 255);
}
