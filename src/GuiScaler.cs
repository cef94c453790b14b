using UnityEngine;

/// <summary>
/// ゲーム画面のスケーリングを行う.
/// 固定サイズを必要とする描画を行うスクリプトはこれを継承するといいぜ.
/// </summary>
public class GuiScaler {
    private float _scale;
    private Vector2 _offset;

    /// <summary>
    /// パラメータを指定して初期化します
    /// </summary>
    /// <param name="fixWidth">描画を行う幅</param>
    /// <param name="fixHeight">描画を行う高さ</param>
    /// <param name="isPortrait">true:縦持ち, false:横持ち</param>
    public GuiScaler(int fixWidth=640, int fixHeight=960, bool isPortrait=false) {
        Calc(fixWidth, fixHeight, isPortrait);
    }

    /**
     * 指定した幅/高さと、それを実機の画面サイズで表現するための、
     * スケールおよびオフセットを算出する.
     *
     * このメソッドでは根拠無く、縦横比の違う置き換えを行わず、
     * 必ずある一方の余白部分が発生する処理とする.
     */
    private void Calc(int w, int h, bool portrait)
    {
        // a is the width of the layout in the chosen orientation, b its height; the aspect ratio a/b
        // is compared with the screen's.
        float a = portrait ? w : h;
        float b = portrait ? h : w;

        float imageAspect = a/b;  // 引き伸ばす画像の縦横比
        float screenAspect = (float)Screen.width/(float)Screen.height; // 現在の画面の縦横比
        float aspectRatio = screenAspect/imageAspect;  // 引き伸ばす画像の縦横比, 現在の画面の縦横比

        Rect r = new Rect(0.0f,0.0f,1.0f,1.0f);
        // aspectRatio below 1 means the screen is relatively taller than the layout: width fits
        // exactly and the leftover height is split equally above and below.
        if (1.0f > aspectRatio) { // 横が余る場合
            r.x = 0.0f; r.width = 1.0f;
            r.y = (1.0f - aspectRatio)/2.0f; r.height = aspectRatio;
            
            // Example: a 640 by 960 layout in portrait on a 1080 by 1920 screen gives imageAspect
            // 0.667, screenAspect 0.5625, aspectRatio 0.84375, so scale is 1080/640 = 1.6875 and
            // the y offset is 0.078 of 1920, about 150.
            _scale = Screen.width/a;
        }
        else {  // 縦が余る場合
            // Otherwise the inverse ratio gives the fraction of the width used, and the leftover
            // width is split equally left and right.
            aspectRatio = 1.0f/aspectRatio;
            r.x = (1.0f - aspectRatio)/2.0f; r.width = aspectRatio;
            r.y = 0.0f; r.height = 1.0f;

            _scale = Screen.height/b;
        }

        // 余白部分も含めたオフセット値
        _offset.x = r.x * Screen.width;
        _offset.y = r.y * Screen.height;
    }

    /**
     * 指定した幅/高さの矩形データを算出する.
     */
    public Rect GetRect(float x, float y, float width, float height)
    {
        // Layout coordinates are scaled uniformly and then shifted by the margin, so shapes keep
        // their aspect ratio.
        Rect r = new Rect(
            _offset.x + x * _scale,
            _offset.y + y * _scale,
            width * _scale,
            height * _scale
        ); 
        return r;
    }

    /**
     * 指定した幅/高さの矩形データを算出する.
     */
    public Rect GetRect(Rect rect)
    {
        return GetRect(rect.x, rect.y, rect.width, rect.height);
    }

    /**
     * 指定した幅/高さの矩形データを算出する.
     */
    public Rect GetRectHalf(float x, float y, float width, float height)
    {
        // Same as GetRect with every value halved, offset included.
        Rect r = new Rect(
            (_offset.x + x * _scale) / 2,
            (_offset.y + y * _scale) / 2,
            width * _scale / 2,
            height * _scale / 2
        ); 
        return r;
    }

    /**
     * 指定した幅/高さの矩形データを算出する.
     */
    public Rect GetRectHalf(Rect rect)
    {
        return GetRectHalf(rect.x, rect.y, rect.width, rect.height);
    }

}
