/*
 * Static immediate-mode helper over Unity's GUI that lays everything out in a fixed logical area
 * and maps it to the screen with one uniform scale plus centering offsets set by Init. Open groups
 * are tracked twice: logical rects for hit tests, clipping and mouse mapping, and scaled rects
 * given to GUI.BeginGroup for drawing. Positions therefore go through GetAbsPosition for screen
 * pixels or GetAbsPositionGUI for group-local pixels. Fills, outlines and letterbox bars tint a
 * white texture that exists only between Init and Release. Buttons share static per-frame state,
 * so each frame calls BeginButton, then the buttons in a stable order, then EndButton.
 */
#define USE_LOG
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GUIHelper
{
    /* タイプ定義 */
    public enum TextAlign
    {
        /// <summary>
        /// The low nibble holds the horizontal choice and the high nibble the vertical one; HMask
        /// and VMask pull each out, so Center (0x33) is HCenter plus VCenter and Default (0x11) is
        /// Left plus Top.
        /// </summary>
        Left = 0x01,
        Right = 0x02,
        HCenter = 0x03,
        HMask = 0xf,
        Top = 0x10,
        Bottom = 0x20,
        VCenter = 0x30,
        VMask = 0xf0,
        Center = 0x33,
        Default = 0x11,
    }
    public enum ButtonEffectType
    {
        /// <summary>
        /// None reports the press at once; Fast starts the press effect and still reports at once;
        /// Wait starts the effect and reports only after it finishes, as traced in the textured
        /// Button.
        /// </summary>
        None = 0,
        Fast = 1,
        Wait = 2,
    }
    public enum GaugeDirc
    {
        /// <summary>
        /// Right grows the gauge from the left edge, Up grows it from the bottom edge.
        /// </summary>
        Right = 0,
        Up = 1,
    }

    /* コンスト定義 */
    public const float DisableAlpha = 0.5f;

    /* 内部コンスト定義 */
    protected const int BUTTON_ID_NULL = -1;
    /// <summary>
    /// Next id AddNewButton hands out; BeginButton resets it to 1000 each frame, so a button's id
    /// depends only on its call order within the frame.
    /// </summary>
    private static int newButtonId = 0;

    /* static変数 */
    private static bool isInit = false;
    // 描画の拡大率
    public static float drawSizeRatio = 1.0f;
    /// <summary>
    /// Scale applied to font sizes; Init keeps it equal to drawSizeRatio.
    /// </summary>
    public static float drawSizeRatioFont = 1.0f;
    /// <summary>
    /// Screen pixels of each letterbox bar, left and right for X, top and bottom for Y; after Init
    /// at least one of the two is always 0.
    /// </summary>
    public static float drawOffsetX = 0;
    public static float drawOffsetY = 0;
    /// <summary>
    /// 1x1 white texture tinted through GUI.color for fills, outlines and the letterbox bars; it
    /// exists only between Init and Release, so those draws need Init first.
    /// </summary>
    private static Texture2D texWhite = null;
    /// <summary>
    /// When set, DrawOutOfScreen blacks out the whole screen instead of only the bars.
    /// </summary>
    private static bool isBlackScreen = false;
    // FillArea用のRect
    private static System.Collections.Stack rectGroupStack = new System.Collections.Stack();
    /// <summary>
    /// Parallel to rectGroupStack but holds the scaled rects actually passed to GUI.BeginGroup: the
    /// first entry is in screen pixels including the offsets, deeper entries are relative to their
    /// parent. It is pushed only while Event.current exists, so it can hold fewer entries than
    /// rectGroupStack.
    /// </summary>
    private static System.Collections.Stack rectGroupStackGUI = new System.Collections.Stack();
    // 使用フォント
    private static Font useFont = new Font();
    // ボタンの情報
    private static ArrayList buttonInfoList = new ArrayList();

    /* 内部タイプ定義 */
    private class ButtonInfo
    {
        /// <summary>
        /// Hit rect in screen pixels as returned by GetAbsPosition; IsCollisionButtonRectToPoint
        /// tests points against it.
        /// </summary>
        public Rect rect;
        public int id;

        public ButtonInfo ( Rect rect, int id )
        {
            this.rect = new Rect( rect );
            this.id = id;
        }
    }

    /* static変数 */
    protected static int touchDownButtonId = BUTTON_ID_NULL;
    /// <summary>
    /// Copy of touchDownButtonId taken in EndButton; the next frame uses it to pick a button's
    /// pressed image, so that image lags the touch by one frame.
    /// </summary>
    protected static int touchDownPreFrameButtonId = BUTTON_ID_NULL;
    /// <summary>
    /// Screen rect of the button that took the touch-down; the textured Button fires only if its
    /// rect is still equal at release, so a button that moved between touch and release does not
    /// fire.
    /// </summary>
    protected static Rect touchDownButtonRect = new Rect( 0f, 0, 0f, 0f );
    /// <summary>
    /// Wait-type button whose press effect is running; its press is reported once BtnEffectManager
    /// says the effect finished and the button with this id is drawn again at pushDownButtonRect.
    /// </summary>
    protected static int pushDownButtonId = BUTTON_ID_NULL;
    protected static Rect pushDownButtonRect = new Rect( 0f, 0, 0f, 0f );
    /// <summary>
    /// BeginButton moves the now value into pre and clears now; a textured Button sets now while it
    /// holds the touch and shows hover only when pre also matched, so hover appears from the second
    /// held frame.
    /// </summary>
    protected static int hoverPreFrameButtonId = BUTTON_ID_NULL;
    protected static int hoverNowFrameButtonId = BUTTON_ID_NULL;
    /// <summary>
    /// When set, textured Buttons take no new touch-down and report no release; the text Button
    /// does not read it.
    /// </summary>
    protected static bool isAllButtonDisable = false;

    /* コンスト定義 */
    public static float TextFieldMarginX = 5;
    /// <summary>
    /// Inset in logical units between a TextField's background rect and its text area, applied on
    /// every side.
    /// </summary>
    public static float TextFieldMarginY = 5;

    /* 関数 */
    public static void Init ( float screenAreaWidth, float screenAreaHeight )
    {
        // Computes one uniform scale that fits the logical area inside the screen without
        // distortion and centers it, leaving bars along the screen's relatively longer axis. Scale
        // and offsets are recomputed on every call, while the white texture is made only on the
        // first call after start or after Release.
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;

        // 画面比率
        float screenRatio = screenWidth / screenHeight;
        float areaRatio = screenAreaWidth / screenAreaHeight;

        // 描画倍率
        if( areaRatio < screenRatio )
        {
            // Screen is relatively wider, so height limits the scale and bars go left and right.
            // Example: area 960x640 on 1920x1080 gives ratio 1080/640 = 1.6875 and offsetX = (1920
            // - 1620) / 2 = 150.
            drawSizeRatio = screenHeight / screenAreaHeight;
            drawOffsetX = ( screenWidth - drawSizeRatio * screenAreaWidth ) / 2f;
            drawOffsetY = 0;
        }
        else if( areaRatio > screenRatio )
        {
            // Screen is relatively taller, so width limits the scale and bars go top and bottom.
            // Example: area 960x640 on 1080x1080 gives ratio 1.125 and offsetY = (1080 - 720) / 2
            // = 180.
            drawSizeRatio = screenWidth / screenAreaWidth;
            drawOffsetX = 0;
            drawOffsetY = ( screenHeight - drawSizeRatio * screenAreaHeight ) / 2f;
        }
        else
        {
            // Matching aspect ratios fill the screen exactly, so both offsets are 0.
            drawSizeRatio = screenWidth / screenAreaWidth;
            drawOffsetX = 0;
            drawOffsetY = 0;
        }
        drawSizeRatioFont = drawSizeRatio;
        
        // Repeat calls only update scale and offsets; the texture stays until Release.
        if( isInit == true )
        {
            return;
        }
        isInit = true;

        if( texWhite != null )
        {
            Object.Destroy( texWhite );
        }
        texWhite = TextureHelper.CreateColorTexture( Color.white );
    }

    /// <summary>
    /// Clears the init flag and destroys the white texture, so the next Init recreates it; fills
    /// and outlines drawn in between have no texture to tint.
    /// </summary>
    public static void Release()
    {
        isInit = false;

        if( texWhite != null )
        {

            Object.Destroy( texWhite );
            texWhite = null;
        }
    }

    public static void SetIsBlackScreen ( bool flag )
    {
        isBlackScreen = flag;
    }

    /// <summary>
    /// Draws with GUI.DrawTexture directly, bypassing scaling and the logical group stack, so
    /// coordinates are taken relative to any open GUI group and cover the real screen only outside
    /// groups. It paints the bars in the given color, or the whole screen black when the
    /// black-screen flag is set, and puts GUI.color back either way.
    /// </summary>
    public static void DrawOutOfScreen(Color color)
    {
        if (isBlackScreen == true)
        {
            Color drawColor1 = GUI.color;
            GUI.color = Color.black;
            GUI.DrawTexture(
                new Rect(
                    0,
                    0,
                    Screen.width,
                    Screen.height
                ),
                texWhite
            );
            GUI.color = drawColor1;
        }
        else
        {
            Color drawColor2 = GUI.color;
            GUI.color = color;
            // Side bars, each drawOffsetX wide, the second mirrored against the right screen edge.
            if (GUIHelper.drawOffsetX > 0)
            {
                GUI.DrawTexture(
                    new Rect(
                        0,
                        0,
                        drawOffsetX,
                        Screen.height
                    ),
                    texWhite
                );
                GUI.DrawTexture(
                    new Rect(
                        Screen.width - drawOffsetX,
                        0,
                        drawOffsetX,
                        Screen.height
                    ),
                    texWhite
                );
            }
            // Top and bottom bars, each drawOffsetY tall.
            if (GUIHelper.drawOffsetY > 0)
            {
                GUI.DrawTexture(
                    new Rect(
                        0,
                        0,
                        Screen.width,
                        drawOffsetY
                    ),
                    texWhite
                );
                GUI.DrawTexture(
                    new Rect(
                        0,
                        Screen.height - drawOffsetY,
                        Screen.width,
                        drawOffsetY
                    ),
                    texWhite
                );
            }
            GUI.color = drawColor2;
        }
        
    }

    // 描画範囲の設定
    public static void BeginGroup ( Rect rect )
    {
        // The logical rect is pushed unconditionally, so GetAbsPosition and GetReAbsPosition see
        // the group even when no GUI event is current; the GUI group is opened only while
        // Event.current exists.
        rectGroupStack.Push( rect );

        if ( Event.current != null )
        {
            // Scaled into screen pixels with the offsets; for a top-level group this is its final
            // screen position.
            Rect guiRect = new Rect(
                rect.x * drawSizeRatio + drawOffsetX,
                rect.y * drawSizeRatio + drawOffsetY,
                rect.width * drawSizeRatio,
                rect.height * drawSizeRatio
                );
            // A nested GUI group is placed relative to its parent, which already contains the
            // offsets, so they are taken back out. Example: ratio 2 and offsetX 150 turn a child
            // at logical x 10 into 170 - 150 = 20 pixels inside the parent.
            if ( rectGroupStackGUI.Count > 0 )
            {
                guiRect = RectHelper.Add(
                    guiRect,
                    new Vector2( -drawOffsetX, -drawOffsetY )
                    );
            }

            rectGroupStackGUI.Push( guiRect );

            GUI.BeginGroup( guiRect );
        }
    }

    public static void EndGroup ()
    {
        // Must pair with a BeginGroup made under the same Event.current condition, since the
        // logical stack always pops while the GUI stack and GUI.EndGroup pop only during an event.
        rectGroupStack.Pop();

        if ( Event.current != null )
        {
            rectGroupStackGUI.Pop();

            GUI.EndGroup();
        }
    }

    // 絶対位置を取得
    public static Rect GetScaledRect ( Rect rect )
    {
        // GUIの描画倍率を含めた位置
        Rect ret = new Rect(
            drawOffsetX + rect.x * drawSizeRatio,
            drawOffsetY + rect.y * drawSizeRatio,
            rect.width * drawSizeRatio,
            rect.height * drawSizeRatio
        );

        // Example: ratio 1.6875 and offsetX 150 turn logical x 100 into 150 + 168.75 = 318.75;
        // GetReScaledRect is the inverse.
        return ret;
    }

    // 位置をResizeGUIの解像度に戻す
    public static Rect GetReScaledRect ( Rect rect )
    {
        // GUIの描画倍率を含めた位置
        Rect ret = new Rect(
            ( rect.x - drawOffsetX ) / drawSizeRatio,
            ( rect.y - drawOffsetY ) / drawSizeRatio,
            rect.width / drawSizeRatio,
            rect.height / drawSizeRatio
        );

        // Undoes GetScaledRect: x 318.75 with ratio 1.6875 and offsetX 150 gives back 100.
        return ret;
    }
    /// <summary>
    /// Point form of GetReScaledRect; it does not remove group origins, GetReAbsPosition does that.
    /// </summary>
    public static Vector2 GetReScaledPoint ( Vector2 position )
    {
        Vector2 ret = new Vector2(
            ( position.x - drawOffsetX ) / drawSizeRatio,
            ( position.y - drawOffsetY ) / drawSizeRatio
            );

        return ret;
    }

    /// <summary>
    /// Adds the logical origin of every open group, then scales, giving screen pixels that do not
    /// depend on the GUI group; buttons use this for hit tests and DrawTexture for clipping.
    /// Example: groups at (100,50) and (10,10), position (5,5), ratio 2, offsets 150 and 0 give
    /// (380, 130).
    /// </summary>
    public static Rect GetAbsPosition ( Rect position )
    {
        float x = position.x;
        float y = position.y;

        foreach ( Rect rect in rectGroupStack )
        {
            x += rect.x;
            y += rect.y;
        }

        // GUIの描画倍率を含めた位置
        Rect ret = GUIHelper.GetScaledRect( new Rect( x, y, position.width, position.height ) );

        return ret;
    }

    /// <summary>
    /// Point form of the same sum-then-scale conversion.
    /// </summary>
    public static Vector2 GetAbsPosition ( Vector2 position )
    {
        float x = position.x;
        float y = position.y;

        foreach ( Rect rect in rectGroupStack )
        {
            x += rect.x;
            y += rect.y;
        }

        // GUIの描画倍率を含めた位置
        Vector2 ret = new Vector2(
            drawOffsetX + x * drawSizeRatio,
            drawOffsetY + y * drawSizeRatio
        );

        return ret;
    }

    /// <summary>
    /// Converts to coordinates for drawing inside the current GUI group: only scale is applied,
    /// because GUI.BeginGroup already translates by the group origin. Outside any group the offsets
    /// stay; inside one they are removed, since the outermost group rect already carries them.
    /// </summary>
    public static Rect GetAbsPositionGUI ( Rect position )
    {
        position = GetScaledRect( position );

        float x = position.x;
        float y = position.y;

        if ( rectGroupStackGUI.Count > 0 )
        {
            x -= drawOffsetX;
            y -= drawOffsetY;
        }

        Rect ret = new Rect( x, y, position.width, position.height );

        return ret;
    }

    /// <summary>
    /// Point form of GetAbsPositionGUI, used for label origins and for rotation and scale pivots.
    /// </summary>
    public static Vector2 GetAbsPositionGUI ( Vector2 position )
    {
        position = new Vector2(
            drawOffsetX + position.x * drawSizeRatio,
            drawOffsetY + position.y * drawSizeRatio
            );

        float x = position.x;
        float y = position.y;

        if ( rectGroupStackGUI.Count > 0 )
        {
            x -= drawOffsetX;
            y -= drawOffsetY;
        }

        Vector2 ret = new Vector2( x, y );

        return ret;
    }

    /// <summary>
    /// Sums group origins like GetAbsPosition but does not scale, so the result is in logical area
    /// units; BtnEffectManager is started with and queried by rects in these units.
    /// </summary>
    public static Rect GetAbsPositionBtnEffect ( Rect position )
    {
        float x = position.x;
        float y = position.y;

        foreach ( Rect rect in rectGroupStack )
        {
            x += rect.x;
            y += rect.y;
        }

        // GUIの描画倍率を含めた位置
        Rect ret = new Rect( x, y, position.width, position.height );

        return ret;
    }

    // 画面相対の座標をFillArea内の座標に変換
    public static Vector2 GetReAbsPosition ( Vector2 position )
    {
        // Screen pixels are unscaled to logical units first, then every open group origin is
        // subtracted, giving a point local to the innermost group; GetMousePosition relies on
        // this.
        position = GetReScaledPoint( position );

        float x = position.x;
        float y = position.y;

        foreach ( Rect rect in rectGroupStack )
        {
            x -= rect.x;
            y -= rect.y;
        }

        Vector2 ret = new Vector2( x, y );

        return ret;
    }

    // 画面相対の座標をFillArea内の座標に変換
    public static Rect GetReAbsPosition ( Rect position )
    {
        // Position becomes group-local, while width and height are only unscaled.
        position = GetReScaledRect( position );

        float x = position.x;
        float y = position.y;

        foreach ( Rect rect in rectGroupStack )
        {
            x -= rect.x;
            y -= rect.y;
        }

        // GUIの描画倍率を含めた位置
        Rect ret = new Rect( x, y, position.width, position.height );

        return ret;
    }

    // 描画可能領域取得
    public static Rect GetClipRect ( float margin )
    {
        // With no GUI groups open the clip area is the whole screen.
        float minX = 0;
        float maxX = Screen.width;
        float minY = 0;
        float maxY = Screen.height;
        // 加算した値を更新
        float addX = 0;
        float addY = 0;

        // The stack gives the innermost group first, so it is walked from the outermost.
        object[] areas = rectGroupStackGUI.ToArray();
        System.Array.Reverse( areas );
        // Each pass overwrites min and max, so the innermost group's rect is what remains, shifted
        // into screen pixels by the summed origins of its parents. Example: outer group at (150,0)
        // sized 1620x1080 and inner at (100,50) sized 200x100 give x 250 to 450 and y 50 to 150.
        foreach ( Rect area in areas )
        {
            minX = area.x + addX;
            maxX = area.xMax + addX;
            minY = area.y + addY;
            maxY = area.yMax + addY;

            // 加算した値を更新
            addX += area.x;
            addY += area.y;
        }

        // Margin grows the rect on every side: margin 4 around (250,50) 200x100 gives (246,46)
        // 208x108.
        return new Rect( minX - margin, minY - margin, maxX - minX + margin + margin, maxY - minY + margin + margin );
    }

    // 現在のマウスの位置を求める
    public static Vector2 GetMousePosition()
    {
        // Mouse position from InputHelper, turned into logical coordinates local to the innermost
        // open group.
        return GUIHelper.GetReAbsPosition( new Vector2( InputHelper.GetMousePositionX(), InputHelper.GetMousePositionY() ) );
    }

    // テクスチャの矩形
    public static Rect GetTextureSrcRect ( Texture2D image )
    {
        // Full texture in pixels with the origin at the top-left, the form DrawTexture expects
        // before it flips y.
        return new Rect( 0,
                         0,
                         TextureHelper.GetTextureWidth( image ),
                         TextureHelper.GetTextureHeight( image )
                       );
    }

    // 指定位置から画像のサイズで描画
    public static void DrawTexture ( Rect rect, Texture2D image )
    {
        // These overloads draw the whole texture with clipping on; the float alpha form tints
        // white with that alpha, and isDisable halves alpha in the main overload.
        DrawTexture( rect, image, GetTextureSrcRect( image ), false, Color.white );
    }
    public static void DrawTexture ( Rect rect, Texture2D image, float alpha )
    {
        DrawTexture( rect, image, GetTextureSrcRect( image ), false, new Color( 1f, 1f, 1f, alpha ) );
    }
    public static void DrawTexture ( Rect rect, Texture2D image, Color color )
    {
        DrawTexture( rect, image, GetTextureSrcRect( image ), false, color );
    }
    public static void DrawTexture ( Rect rect, Texture2D image, bool isDisable )
    {
        DrawTexture( rect, image, GetTextureSrcRect( image ), isDisable, Color.white );
    }
    public static void DrawTexture ( Rect rect, Texture2D image, bool isDisable, Color color )
    {
        DrawTexture( rect, image, GetTextureSrcRect( image ), isDisable, color );
    }
    public static void DrawTexture ( Rect rect, Texture2D image, bool isDisable, bool isCliping )
    {
        DrawTexture( rect, image, GetTextureSrcRect( image ), isDisable, Color.white, isCliping );
    }
    public static void DrawTexture ( Rect rect, Texture2D image, bool isDisable, Color color, bool isCliping )
    {
        DrawTexture( rect, image, GetTextureSrcRect( image ), isDisable, color, isCliping );
    }
    // 指定位置から画像のサイズで描画
    public static void DrawTexture ( float x, float y, Texture2D image )
    {
        // Destination size equals the texture's pixel size taken as logical units, so it still
        // scales with drawSizeRatio.
        DrawTexture( new Rect( x, y, TextureHelper.GetTextureWidth( image ), TextureHelper.GetTextureHeight( image ) ), image, GetTextureSrcRect( image ), false, Color.white );
    }
    public static void DrawTexture ( float x, float y, Texture2D image, float alpha )
    {
        DrawTexture( new Rect( x, y, TextureHelper.GetTextureWidth( image ), TextureHelper.GetTextureHeight( image ) ), image, GetTextureSrcRect( image ), false, new Color( 1f, 1f, 1f, alpha ) );
    }
    public static void DrawTexture ( float x, float y, Texture2D image, Color color )
    {
        DrawTexture( new Rect( x, y, TextureHelper.GetTextureWidth( image ), TextureHelper.GetTextureHeight( image ) ), image, GetTextureSrcRect( image ), false, color );
    }
    public static void DrawTexture ( float x, float y, Texture2D image, bool isDisable )
    {
        DrawTexture( new Rect( x, y, TextureHelper.GetTextureWidth( image ), TextureHelper.GetTextureHeight( image ) ), image, GetTextureSrcRect( image ), isDisable, Color.white );
    }
    public static void DrawTexture ( float x, float y, Texture2D image, bool isDisable, Color color )
    {
        DrawTexture( new Rect( x, y, TextureHelper.GetTextureWidth( image ), TextureHelper.GetTextureHeight( image ) ), image, GetTextureSrcRect( image ), isDisable, color );
    }

    // 指定位置から画像のサイズで描画
    public static void DrawTexture ( Rect dstRect, Texture2D image, Rect srcRect, bool isDisable, Color color )
    {
        // Every overload without an isCliping parameter ends here, so clipping defaults to on.
        DrawTexture( dstRect, image, srcRect, isDisable, color, true );
    }

    /// <summary>
    /// With clipping on, the part of the image outside the current clip area is cut from both the
    /// screen rect and the source rect by the same amount, so the image is cropped rather than
    /// squashed. Only one horizontal and one vertical side is clipped, and the cut amount, in
    /// screen pixels, is turned into texture pixels for the source rect.
    /// </summary>
    public static void DrawTexture ( Rect dstRect, Texture2D image, Rect srcRect, bool isDisable, Color color, bool isCliping )
    {
        // 例外処理
        if ( image == null )
        {
            // A null image is logged and nothing is drawn.
            DebugUtils.LogError( "image is null in DrawTexture" );
            return;
        }

        // テクスチャ座標系に変換
        srcRect = new Rect( srcRect.x, image.height - srcRect.y - srcRect.height, srcRect.width, srcRect.height );

        // 元の値
        Rect dstAbsRect = GetAbsPosition( dstRect );
        // Two forms of the destination are kept: the screen-pixel rect to compare with the clip
        // area, and the group-local rect to draw. srcRect was just flipped to texture coordinates
        // with y counted from the bottom, so rows 0 to 16 of a 64-tall image become y 48, height
        // 16.
        dstRect = GetAbsPositionGUI( dstRect );

        // クリッピング処理
        if ( isCliping == true )
        {
            // Clip area is the innermost group's screen rect with no extra margin.
            float margin = 0;
            Rect drawRange = GetClipRect( margin );
            // Texture pixels to one screen pixel
            float texPerDstX = srcRect.width / dstAbsRect.width;
            // Texture pixels per screen pixel on each axis, so a cut measured on screen can be
            // applied to the source. Example: 100 source pixels drawn 200 wide give 0.5; cutting
            // 40 screen pixels off the left trims 20 source pixels and moves srcRect.x by 20,
            // while dstRect shrinks by 40 and moves right by 40.
            float texPerDstY = srcRect.height / dstAbsRect.height;

            // 左
            if ( dstAbsRect.xMin < drawRange.xMin )
            {
                srcRect.width -= ( drawRange.xMin - dstAbsRect.xMin ) * texPerDstX;
                srcRect.x += ( drawRange.xMin - dstAbsRect.xMin ) * texPerDstX;

                dstRect.width -= drawRange.xMin - dstAbsRect.xMin;
                dstRect.x += drawRange.xMin - dstAbsRect.xMin;
            }
            // 右
            else if ( dstAbsRect.xMax > drawRange.xMax )
            {
                // Right overhang: only widths shrink, since the left edges stay put. One
                // horizontal side is clipped per draw, the left taking priority.
                srcRect.width -= ( dstAbsRect.xMax - drawRange.xMax ) * texPerDstX;

                dstRect.width -= dstAbsRect.xMax - drawRange.xMax;
            }

            // 上
            if ( dstAbsRect.yMin < drawRange.yMin )
            {
                // After the flip, source y counts up from the image bottom, so trimming the image
                // top only reduces the source height, while the destination moves down by the cut.
                srcRect.height -= ( drawRange.yMin - dstAbsRect.yMin ) * texPerDstY;

                dstRect.height -= drawRange.yMin - dstAbsRect.yMin;
                dstRect.y += drawRange.yMin - dstAbsRect.yMin;
            }
            // 下
            else if ( dstAbsRect.yMax > drawRange.yMax )
            {
                // Trimming the image bottom raises the source y by the cut, because flipped
                // coordinates start at the bottom.
                srcRect.height -= ( dstAbsRect.yMax - drawRange.yMax ) * texPerDstY;
                srcRect.y += ( dstAbsRect.yMax - drawRange.yMax ) * texPerDstY;

                dstRect.height -= dstAbsRect.yMax - drawRange.yMax;
            }
        }

        // クリッピングしても描画可能な場合
        if ( srcRect.width > 0f && srcRect.height > 0f )
        {
            // Textureの列の範囲
            srcRect = new Rect(
                            srcRect.x / image.width,
                            srcRect.y / image.height,
                            srcRect.width / image.width,
                            srcRect.height / image.height
                            );

            // 描画
            Color drawColor = GUI.color;
            // The draw is skipped entirely when clipping left no source area, and srcRect was just
            // normalized to the 0 to 1 range by image size for DrawTextureWithTexCoords. A
            // disabled draw keeps the caller's tint but multiplies alpha by DisableAlpha, so alpha
            // 1.0 becomes 0.5.
            if ( isDisable == true )
            {
                GUI.color = new Color(
                    color.r, color.g, color.b, color.a * GUIHelper.DisableAlpha
                    );
            }
            else
            {
                GUI.color = color;
            }
            GUI.DrawTextureWithTexCoords( dstRect, image, srcRect );
            // GUI.color is shared by all GUI drawing, so it is put back to keep the tint from
            // reaching later draws.
            GUI.color = drawColor;

        }
    }

    public static void DrawTexture ( Rect dstRect, Texture2D image, Rect srcRect, bool isDisable )
    {
        DrawTexture( dstRect, image, srcRect, isDisable, Color.white );
    }

    public static void DrawTexture ( Rect dstRect, Texture2D image, Rect srcRect )
    {
        DrawTexture( dstRect, image, srcRect, false, Color.white );
    }

    //---------------------------------------------------------
    // 指定位置から画像のサイズで描画(回転)
    public static void RotateAroundPivot ( float angle, Vector2 pivotPoint )
    {
        // The pivot is given in logical units and converted to group-local pixels, since
        // GUIUtility rotates GUI.matrix about a point in current GUI coordinates. The matrix
        // change persists, so callers save and restore GUI.matrix.
        Vector2 pivot = GUIHelper.GetAbsPositionGUI( pivotPoint );
        GUIUtility.RotateAroundPivot( angle, pivot );
    }

    // 指定位置から画像のサイズで描画(回転)
    public static void DrawTextureRotate ( Rect position, Texture2D image, float degreeRot, Vector2 pivot, Color color )
    {
        // マトリクスを保存
        Matrix4x4 mtx = UnityEngine.GUI.matrix;

        // 回転
        if ( degreeRot != 0 )
        {
            RotateAroundPivot( degreeRot, pivot );
        }

        // Clipping inside DrawTexture is computed on the unrotated rect; the rotation applies
        // afterwards through GUI.matrix.
        DrawTexture( position, image, color );

        // マトリクスを戻す
        if ( degreeRot != 0 )
        {
            // Restored only when it was changed; with degreeRot 0 the matrix was never touched.
            UnityEngine.GUI.matrix = mtx;
        }
    }

    //---------------------------------------------------------
    // 指定位置から画像のサイズで描画(拡大縮小)
    public static void ScaleAroundPivot ( Vector2 scale, Vector2 pivotPoint )
    {
        // Same pivot conversion as RotateAroundPivot, for scaling; the matrix change persists
        // until the caller restores it.
        Vector2 pivot = GUIHelper.GetAbsPositionGUI( pivotPoint );
        GUIUtility.ScaleAroundPivot( scale, pivot );
    }

    // 指定位置から画像のサイズで描画(拡大縮小)
    public static void DrawTextureScale ( Rect position, Texture2D image, Vector2 scale, Vector2 pivot )
    {
        // Defaults: enabled, clipped, full alpha.
        DrawTextureScale( position, image, scale, pivot, false, true, 1f );
    }
    public static void DrawTextureScale ( Rect position, Texture2D image, Vector2 scale, Vector2 pivot, bool isDisable )
    {
        DrawTextureScale( position, image, scale, pivot, isDisable, true, 1f );
    }
    public static void DrawTextureScale ( Rect position, Texture2D image, Vector2 scale, Vector2 pivot, bool isDisable, bool isCliping )
    {
        DrawTextureScale( position, image, scale, pivot, isDisable, isCliping, 1f );
    }
    public static void DrawTextureScale ( Rect position, Texture2D image, Vector2 scale, Vector2 pivot, bool isDisable, bool isCliping, float alpha )
    {
        // マトリクスを保存
        Matrix4x4 mtx = UnityEngine.GUI.matrix;

        // 拡大縮小
        if ( scale.x != 0f && scale.y != 0f )
        {
            // A zero component on either axis leaves the matrix alone, so scale (0, 2) draws the
            // image at its normal size rather than collapsing it.
            ScaleAroundPivot( scale, pivot );
        }

        // Alpha tints white; isDisable halves it again inside DrawTexture.
        DrawTexture( position, image, isDisable, ColorHelper.ColorByAlpha( Color.white, alpha ), isCliping );

        // マトリクスを戻す
        if ( scale.x != 0f && scale.y != 0f )
        {
            UnityEngine.GUI.matrix = mtx;
        }

    }
    // 指定位置から画像のサイズで描画(拡大縮小)
    public static void DrawTextureScale ( Rect position, Texture2D image, Vector2 scale, Vector2 pivot, float alpha )
    {
        // マトリクスを保存
        Matrix4x4 mtx = UnityEngine.GUI.matrix;

        // 拡大縮小
        if ( scale.x != 0f && scale.y != 0f )
        {
            ScaleAroundPivot( scale, pivot );
        }

        // This form passes no isCliping, so clipping is on.
        DrawTexture( position, image, alpha );

        // マトリクスを戻す
        if ( scale.x != 0f && scale.y != 0f )
        {
            UnityEngine.GUI.matrix = mtx;
        }
    }

    //---------------------------------------------------------
    // 指定位置から画像のサイズで描画(拡大縮小+回転)
    public static void DrawTextureScale ( Rect position, Texture2D image, Vector2 scale, Vector2 pivot, float alpha, float degreeRot )
    {
        // Unlike the other overloads, scale and rotation are applied without a zero check, scale
        // first and then rotation, both about the same pivot, and the matrix is always restored.
        Matrix4x4 mtx = UnityEngine.GUI.matrix;

        GUIHelper.ScaleAroundPivot( scale, pivot );
        GUIHelper.RotateAroundPivot( degreeRot, pivot );
        GUIHelper.DrawTexture( position, image, alpha );

        // マトリクスを戻す
        UnityEngine.GUI.matrix = mtx;
    }


    //---------------------------------------------------------
    /* 四角を描画 */
    public static void FillRect ( Rect rect, Color color )
    {
        // Tints the white texture, so this needs Init and follows groups, scaling and clipping
        // like any DrawTexture call.
        DrawTexture( rect, texWhite, color );
    }
    public static void FillRect ( float left, float top, float width, float height, Color color )
    {
        FillRect( new Rect( left, top, width, height ), color );
    }

    public static void DrawRect ( Rect rect, Color color )
    {
        // One-unit edges in logical units, which become drawSizeRatio pixels thick on screen; the
        // strips overlap at the four corners, so a translucent color shows darker there.
        DrawTexture( new Rect( rect.xMin, rect.yMin, rect.width, 1 ), texWhite, color );
        DrawTexture( new Rect( rect.xMin, rect.yMin, 1, rect.height ), texWhite, color );
        DrawTexture( new Rect( rect.xMin, rect.yMax - 1, rect.width, 1 ), texWhite, color );
        DrawTexture( new Rect( rect.xMax - 1, rect.yMin, 1, rect.height ), texWhite, color );
    }
    public static void DrawRect ( float left, float top, float width, float height, Color color )
    {
        DrawRect( new Rect( left, top, width, height ), color );
    }

    public static void DrawRect ( Rect rect, Color color, int lineWidth )
    {
        // Edges are laid out in a pinwheel so each corner is covered once. Example: rect
        // (0,0,10,10) with lineWidth 2 gives top x 0-8 y 0-2, right x 8-10 y 0-8, bottom x 2-10 y
        // 8-10, left x 0-2 y 2-10.
        DrawTexture( new Rect( rect.xMin, rect.yMin, rect.width - lineWidth, lineWidth ), texWhite, color );
        DrawTexture( new Rect( rect.xMax - lineWidth, rect.yMin, lineWidth, rect.height - lineWidth ), texWhite, color );
        DrawTexture( new Rect( rect.xMin + lineWidth, rect.yMax - lineWidth, rect.width - lineWidth, lineWidth ), texWhite, color );
        DrawTexture( new Rect( rect.xMin, rect.yMin + lineWidth, lineWidth, rect.height - lineWidth ), texWhite, color );
    }
    public static void DrawRect ( float left, float top, float width, float height, Color color, int lineWidth )
    {
        DrawRect( new Rect( left, top, width, height ), color, lineWidth );
    }
    public static void DrawRectTexture ( Rect rect, Texture2D texture )
    {
        
        // Unlike DrawRect this calls GUI.DrawTexture directly, so coordinates are raw group-local
        // pixels with no scaling, offsets or clipping, and the edges stay one pixel thick.
        GUI.DrawTexture( new Rect( rect.xMin, rect.yMin, rect.width, 1 ), texture );
        GUI.DrawTexture( new Rect( rect.xMin, rect.yMin, 1, rect.height ), texture );
        GUI.DrawTexture( new Rect( rect.xMin, rect.yMax - 1, rect.width, 1 ), texture );
        GUI.DrawTexture( new Rect( rect.xMax - 1, rect.yMin, 1, rect.height ), texture );
    }
    public static void DrawRectTexture ( float left, float top, float width, float height, Texture2D texture )
    {
        GUI.DrawTexture( new Rect( left, top, width, 1 ), texture );
        GUI.DrawTexture( new Rect( left, top, 1, height ), texture );
        GUI.DrawTexture( new Rect( left, top + height - 1, width, 1 ), texture );
        GUI.DrawTexture( new Rect( left + width - 1, top, 1, height ), texture );
    }

    /* テキスト描画 */
    // 描画するフォント設定
    public static void SetFont ( Font font )
    {
        // Font for every label, size query and text field that follows; GetLabelSize reads
        // useFont.fontNames, so it needs a non-null font here.
        useFont = font;
    }

    // 描画フォント取得
    public static Font GetFont ()
    {
        return useFont;
    }

    // 描画ラベルの大きさ取得
    public static Vector2 GetLabelSize ( string text, int fontSize )
    {
        // Result is in screen pixels, since the font size is scaled before measuring; it stays
        // (0,0) while the font lists no font names, as the initial new Font() does.
        GUIStyle guiStyle = new GUIStyle();
        Vector2 vector = new Vector2( 0, 0 );

        if ( useFont.fontNames.Length > 0 )
        {
            guiStyle.font = useFont;
            // Scaled size is truncated: fontSize 20 at ratio 1.6875 gives 33.75, then 33.
            guiStyle.fontSize = (int)( fontSize * GUIHelper.drawSizeRatioFont );

            vector = guiStyle.CalcSize( new GUIContent( text ) );
        }

        return vector;
    }

    // 描画
    public static void Label ( Rect rect, string text, GUIStyle guiStyle, bool isDisable )
    {

        // 描画するフォントを適応
        guiStyle.font = useFont;

        // The caller's style is changed in place to use the current font. A disabled label is
        // drawn under a mid-gray GUI.color, which darkens the style's text color.
        Color drawColor = GUI.color;

        // 押している状態の表示
        if ( isDisable == true )
        {
            GUI.color = ColorHelper.RGBA2Color( 128, 128, 128, 255 );
        }

        Rect absRect = GUIHelper.GetAbsPositionGUI( rect );
        // Only the position is converted; width and height are passed unscaled, as given.
        GUI.Label( new Rect( absRect.x, absRect.y, rect.width, rect.height ), text, guiStyle );

        // 色を戻す 
        GUI.color = drawColor;
    }

    public static void Label(Vector2 pos, string text, int fontSize, Color textColor)
    {
        Label( pos, text, fontSize, textColor, TextAlign.Default );
    }

    // 描画
    public static void Label ( Vector2 pos, string text, int fontSize, Color textColor, TextAlign align )
    {
        // Position is converted to group-local pixels first, so the measured size and alignment
        // shifts are all in scaled pixels.
        pos = GetAbsPositionGUI( pos );

        GUIStyle guiStyle = new GUIStyle();
        guiStyle.font = useFont;
        guiStyle.fontSize = (int)( fontSize * GUIHelper.drawSizeRatioFont );
        guiStyle.normal.textColor = textColor;
        Vector2 vector = guiStyle.CalcSize( new GUIContent( text ) );

        float posOx = pos.x;
        float posOy = pos.y;

        // Alignment shifts the origin by the measured size: HCenter at x 400 with text 120 wide
        // starts at 340, Right at 280; Bottom and VCenter move it up by the full or half height.
        if( ( align & TextAlign.HMask ) == TextAlign.Right )
        {
            posOx = pos.x - vector.x;
        }
        else if( ( align & TextAlign.HMask ) == TextAlign.HCenter )
        {
            posOx = pos.x - vector.x / 2f;
        }
        if( ( align & TextAlign.VMask ) == TextAlign.Bottom )
        {
            posOy = pos.y - vector.y;
        }
        else if ( ( align & TextAlign.VMask ) == TextAlign.VCenter )
        {
            posOy = pos.y - vector.y / 2f;
        }
        // The label rect is exactly the measured size, so the style does not wrap the text.
        GUI.Label( new Rect( posOx, posOy, vector.x, vector.y ), text, guiStyle );
    }

    // 描画
    public static void LabelShadow ( Vector2 pos, string text, int fontSize, Color textColor, Color shadowColor, bool isDisable = false )
    {
        // Shadow and text offsets below are raw pixels, not scaled with drawSizeRatio.
        pos = GetAbsPositionGUI( pos );

        GUIStyle guiStyle = new GUIStyle();
        guiStyle.font = useFont;
        guiStyle.fontSize = (int)( fontSize * GUIHelper.drawSizeRatioFont );
        Vector2 vector = guiStyle.CalcSize( new GUIContent( text ) );

        Color dColor = GUI.color;

        // 押している状態の表示
        if ( isDisable == true )
        {
            GUI.color = ColorHelper.RGBA2Color( 128, 128, 128, 255 );
        }

        guiStyle.normal.textColor = shadowColor;
        // Shadow first, one pixel right and down, so the text drawn next sits on top of it.
        GUI.Label( new Rect( pos.x + 1, pos.y + 1, vector.x, vector.y ), text, guiStyle );

        guiStyle.normal.textColor = textColor;
        GUI.Label( new Rect( pos.x, pos.y, vector.x, vector.y ), text, guiStyle );

        // 色を戻す 
        GUI.color = dColor;
    }

    // 描画
    public static void LabelBold ( Vector2 pos, string text, int fontSize, Color textColor, bool isDisable = false )
    {
        pos = GetAbsPositionGUI( pos );

        GUIStyle guiStyle = new GUIStyle();
        guiStyle.font = useFont;
        guiStyle.fontSize = (int)( fontSize * GUIHelper.drawSizeRatioFont );
        guiStyle.normal.textColor = textColor;
        Vector2 vector = guiStyle.CalcSize( new GUIContent( text ) );
        Color dColor = GUI.color;

        // 押している状態の表示
        if ( isDisable == true )
        {
            GUI.color = ColorHelper.RGBA2Color( 128, 128, 128, 255 );
        }

        // Drawing the same text twice one pixel apart thickens the strokes horizontally.
        GUI.Label( new Rect( pos.x, pos.y, vector.x, vector.y ), text, guiStyle );
        GUI.Label( new Rect( pos.x + 1, pos.y, vector.x, vector.y ), text, guiStyle );

        // 色を戻す 
        GUI.color = dColor;
    }

    // 描画
    public static void LabelBoldShadow ( Vector2 pos, string text, int fontSize, Color textColor, Color shadowColor, bool isDisable = false )
    {
        pos = GetAbsPositionGUI( pos );

        GUIStyle guiStyle = new GUIStyle();
        guiStyle.font = useFont;
        guiStyle.fontSize = (int)( fontSize * GUIHelper.drawSizeRatioFont );
        Vector2 vector = guiStyle.CalcSize( new GUIContent( text ) );
        Color dColor = GUI.color;

        // 押している状態の表示
        if ( isDisable == true )
        {
            GUI.color = ColorHelper.RGBA2Color( 128, 128, 128, 255 );
        }

        guiStyle.normal.textColor = shadowColor;
        // The shadow of the thickened text is itself drawn at two x offsets, then the thickened
        // text pair goes on top.
        GUI.Label( new Rect( pos.x + 2, pos.y + 1, vector.x, vector.y ), text, guiStyle );
        GUI.Label( new Rect( pos.x + 1, pos.y + 1, vector.x, vector.y ), text, guiStyle );

        guiStyle.normal.textColor = textColor;
        GUI.Label( new Rect( pos.x + 1, pos.y, vector.x, vector.y ), text, guiStyle );
        GUI.Label( new Rect( pos.x, pos.y, vector.x, vector.y ), text, guiStyle );

        // 色を戻す 
        GUI.color = dColor;
    }

    /// <summary>
    /// Aligns like Label, then draws copies in outlineColor around the text and the text itself
    /// last. The one-pixel ring takes 8 draws; isTwo adds the 16 positions of the two-pixel ring
    /// first, 25 draws in all. Offsets are raw pixels.
    /// </summary>
    public static void LabelOutline ( Vector2 pos, string text, int fontSize, Color textColor, Color outlineColor, TextAlign align, bool isTwo = false, bool isDisable = false )
    {
        pos = GetAbsPositionGUI( pos );

        GUIStyle guiStyle = new GUIStyle();
        guiStyle.font = useFont;
        guiStyle.fontSize = (int)(fontSize * GUIHelper.drawSizeRatioFont);
        Vector2 vector = guiStyle.CalcSize( new GUIContent( text ) );

        float posOx = pos.x;
        float posOy = pos.y;

        if ( ( align & TextAlign.HMask ) == TextAlign.Right )
        {
            posOx = pos.x - vector.x;
        }
        else if ( ( align & TextAlign.HMask ) == TextAlign.HCenter )
        {
            posOx = pos.x - vector.x / 2f;
        }
        if ( ( align & TextAlign.VMask ) == TextAlign.Bottom )
        {
            posOy = pos.y - vector.y;
        }
        else if ( ( align & TextAlign.VMask ) == TextAlign.VCenter )
        {
            posOy = pos.y - vector.y / 2f;
        }
        Color dColor = GUI.color;

        // 押している状態の表示
        if ( isDisable == true )
        {
            // GUI.color multiplies both outline and text colors, so disabling grays the whole
            // label.
            GUI.color = ColorHelper.RGBA2Color( 128, 128, 128, 255 );
        }

        // 縁取り
        guiStyle.normal.textColor = outlineColor;
        // 二重
        if ( isTwo == true )
        {
            GUI.Label( new Rect( posOx - 2, posOy - 2, vector.x, vector.y ), text, guiStyle );
            GUI.Label( new Rect( posOx - 1, posOy - 2, vector.x, vector.y ), text, guiStyle );
            GUI.Label( new Rect( posOx + 0, posOy - 2, vector.x, vector.y ), text, guiStyle );
            GUI.Label( new Rect( posOx + 1, posOy - 2, vector.x, vector.y ), text, guiStyle );
            GUI.Label( new Rect( posOx + 2, posOy - 2, vector.x, vector.y ), text, guiStyle );

            GUI.Label( new Rect( posOx - 2, posOy - 1, vector.x, vector.y ), text, guiStyle );
            GUI.Label( new Rect( posOx + 2, posOy - 1, vector.x, vector.y ), text, guiStyle );

            GUI.Label( new Rect( posOx - 2, posOy + 0, vector.x, vector.y ), text, guiStyle );
            GUI.Label( new Rect( posOx + 2, posOy + 0, vector.x, vector.y ), text, guiStyle );

            GUI.Label( new Rect( posOx - 2, posOy + 1, vector.x, vector.y ), text, guiStyle );
            GUI.Label( new Rect( posOx + 2, posOy + 1, vector.x, vector.y ), text, guiStyle );

            GUI.Label( new Rect( posOx - 2, posOy + 2, vector.x, vector.y ), text, guiStyle );
            GUI.Label( new Rect( posOx - 1, posOy + 2, vector.x, vector.y ), text, guiStyle );
            GUI.Label( new Rect( posOx + 0, posOy + 2, vector.x, vector.y ), text, guiStyle );
            GUI.Label( new Rect( posOx + 1, posOy + 2, vector.x, vector.y ), text, guiStyle );
            GUI.Label( new Rect( posOx + 2, posOy + 2, vector.x, vector.y ), text, guiStyle );
        }
        // 一重
        GUI.Label( new Rect( posOx - 1, posOy - 1, vector.x, vector.y ), text, guiStyle );
        GUI.Label( new Rect( posOx + 0, posOy - 1, vector.x, vector.y ), text, guiStyle );
        GUI.Label( new Rect( posOx + 1, posOy - 1, vector.x, vector.y ), text, guiStyle );

        GUI.Label( new Rect( posOx - 1, posOy + 0, vector.x, vector.y ), text, guiStyle );
        GUI.Label( new Rect( posOx + 1, posOy + 0, vector.x, vector.y ), text, guiStyle );

        GUI.Label( new Rect( posOx - 1, posOy + 1, vector.x, vector.y ), text, guiStyle );
        GUI.Label( new Rect( posOx + 0, posOy + 1, vector.x, vector.y ), text, guiStyle );
        GUI.Label( new Rect( posOx + 1, posOy + 1, vector.x, vector.y ), text, guiStyle );

        guiStyle.normal.textColor = textColor;
        GUI.Label( new Rect( posOx + 0, posOy + 0, vector.x, vector.y ), text, guiStyle );

        // 色を戻す 
        GUI.color = dColor;
    }
    public static void LabelOutline ( Vector2 pos, string text, int fontSize, Color textColor, Color outlineColor )
    {
        LabelOutline( pos, text, fontSize, textColor, outlineColor, TextAlign.Default, false, false );
    }

    // 2点間を結ぶ線を画像で描画
    public static void DrawLineTexture ( Vector2 _from, Vector2 _to, Texture2D image )
    {
        // Works in raw GUI pixels with no scaling or group conversion. A strip one texture width
        // wide, centered on _from and as long as the distance to _to, is drawn upward from _from,
        // after GUI.matrix has been rotated about _from by GetPositionDegree plus 90 degrees; the
        // matrix is restored afterwards.
        UnityEngine.Matrix4x4 backup = UnityEngine.GUI.matrix;

        float angle = MathHelper.GetPositionDegree( _from, _to ) + 90f;
        Vector2 vPivot = new Vector2( _from.x, _from.y );

        UnityEngine.GUIUtility.RotateAroundPivot( angle, vPivot );

        Vector2 vLength = _to - _from;
        float length = vLength.magnitude;

        GUI.DrawTexture(
            new Rect( _from.x - TextureHelper.GetTextureWidth( image ) / 2, _from.y - length, TextureHelper.GetTextureWidth( image ), length ),
            image
        );

        UnityEngine.GUI.matrix = backup;
    }

    //---------------------------------------------------------
    /* ボタン周り */
    public static void DrawTouchDownButtonId ( float x, float y )
    {
        // Debug readout of the held button id at a logical point; shows -1 when nothing is held.
        Label( new Vector2( x, y ), string.Empty + touchDownButtonId, 20, Color.white );
    }

    // ボタン情報のクリア
    public static void ClearButtonInfo ()
    {
        // BeginButton also clears this list and additionally resets ids and hover.
        buttonInfoList.Clear();
    }

    // ボタン情報の描画
    public static void DrawButtonInfo ()
    {
        foreach ( ButtonInfo button in buttonInfoList )
        {
            // Translucent yellow, alpha 64 of 255, over each button registered this frame.
            FillRect( button.rect, ColorHelper.RGBA2Color( 255, 255, 0, 64 ) );
        }
    }

    // フレームの開始
    public static void BeginButton ()
    {
        // Called once per frame before any Button: ids restart at 1000, so a button keeps its id
        // across frames as long as buttons are called in the same order, which lets a touch-down
        // on one frame match the release on a later one.
        buttonInfoList.Clear();
        newButtonId = 1000;
        // Last frame's hover becomes the reference the textured Button compares against.
        hoverPreFrameButtonId = hoverNowFrameButtonId;
        hoverNowFrameButtonId = BUTTON_ID_NULL;
    }

    // フレームの終了
    public static void EndButton ()
    {
        // Called after all buttons each frame; the held id is copied for the next frame's pressed
        // image before a mouse release clears it.
        touchDownPreFrameButtonId = touchDownButtonId;
        if ( InputHelper.GetMouseButtonUp() == true )
        {
            touchDownButtonId = BUTTON_ID_NULL;
        }
    }

    public static void SetIsAllButtonDisable ( bool flag )
    {
        isAllButtonDisable = flag;
    }

    /// <summary>
    /// True if the point lies in any button rect registered this frame, walking newest first; the
    /// point must be in the same screen pixels GetAbsPosition produces.
    /// </summary>
    public static bool IsCollisionButtonRectToPoint ( float x, float y )
    {
        for ( int i = buttonInfoList.Count - 1; i >= 0; i-- )
        {
            ButtonInfo button = buttonInfoList[i] as ButtonInfo;
            if ( RectHelper.IsCollisionToPoint( button.rect, x, y ) == true )
            {
                return true;
            }
        }
        return false;
    }

    /* 内部関数 */
    // 新しいボタンの生成
    protected static int AddNewButton ( Rect position )
    {
        // Each call takes the next id from newButtonId and appends the rect, so the nth button
        // drawn after BeginButton gets id 999 + n.
        int id = BUTTON_ID_NULL;

        bool isFindDuplecationId = false;
        for ( int i = 0; i < buttonInfoList.Count; i++ )
        {
            ButtonInfo button = buttonInfoList[i] as ButtonInfo;

            if ( button.rect == position )
            {
                id = button.id;
                break;
            }
        }

        if ( isFindDuplecationId == false )
        {
            id = newButtonId++;
            buttonInfoList.Add( new ButtonInfo( position, id ) );
        }

        return id;
    }

    // ボタン情報のデバッグ出力
    public static void DrawDebug()
    {
        // Lists each registered id with its rect, one row per 20 logical units from the top.
        for ( int i = 0; i < buttonInfoList.Count; i++ )
        {
            ButtonInfo button = buttonInfoList[i] as ButtonInfo;

            Label( new Vector2( 0, i * 20 ), string.Empty + button.id + ":" + button.rect, 20, Color.white );
        }
    }

    // 描画
    public static void Box ( Rect position, string text )
    {
        // Unity box at the scaled group-local position, styled by the current GUI skin.
        Rect absPosition = GetAbsPositionGUI( position );

        GUI.Box( absPosition, text );
    }

    // ボタンをテクスチャで描画
    public static bool ButtonWithTexture ( Rect position, Texture2D image )
    {
        // Returns Unity's own click result, so it skips the touch-down and release tracking the
        // other Buttons use.
        Rect _position = GetAbsPositionGUI( position );
        
        return GUI.Button( _position, image as Texture );
    }

    // ボタンを押して離した瞬間で判定
    public static bool Button ( Rect position, string text, Texture2D image = null, float imageMargin = 0f )
    {
        // Fires when the mouse is released inside the rect on the button that took the touch-down.
        // The release flag is then cleared through InputHelper, so a later button in the same
        // frame cannot fire from the same release.
        bool isPushed = false;

        Rect absPosition = GetAbsPosition( position );
        // Hit rect in screen pixels; registering it gives this button its id for the frame.
        int id = AddNewButton(absPosition);

        // ボタンの押し判定処理
        float mousePositionX = InputHelper.GetMousePositionX();
        float mousePositionY = InputHelper.GetMousePositionY();
        if ( InputHelper.GetMouseButtonUpForButton() == true && RectHelper.IsCollisionToPoint( absPosition, mousePositionX, mousePositionY ) == true
            && touchDownButtonId == id && InputHelper.CanButtonPush() == true )
        {
            InputHelper.SetMouseButtonUpForButton( false );
            touchDownButtonId = BUTTON_ID_NULL;
            isPushed = true;
        }
        // MouseButtonDownを受けられるのは1度だけ
        if ( InputHelper.GetMouseButtonDown() == true && BtnEffectManager.IsEffect() == false
            && RectHelper.IsCollisionToPoint( absPosition, mousePositionX, mousePositionY ) == true )
        {
            // The touch-down is checked after the release, so a down arriving on this frame can
            // only fire on a later one. No new touch-down is taken while a press effect is
            // running.
            touchDownButtonId = id;
        }

        // 描画
        GUI.Button( GetAbsPositionGUI( position ), text );

        // Unity's button result is ignored; GUI.Button here only draws.
        if ( image != null )
        {
            GUIHelper.DrawTexture( RectHelper.GetMarginRect( position, imageMargin ), image );
        }

        // エフェクト中は押下を無効にする
        if ( ScreenEffectManager.IsEffect() == true )
        {
            // A running screen effect drops the press, but the release flag and touch-down were
            // already cleared above, so it is not retried later.
            isPushed = false;
        }

        return isPushed;
    }

    // ボタンを押して離した瞬間で判定
    public static bool Button ( Rect position, Texture2D imageOff, Texture2D imageOn, Texture2D imageHover, bool isDisable, bool isHoverPileup, ButtonEffectType buttonEffectType, float rolloverAlpha )
    {
        // A touch-down inside the rect stores this id and screen rect; a later release inside the
        // same rect on the same id fires. Depending on buttonEffectType the press is reported at
        // once or, for Wait, when the effect finishes.
        bool isPushed = false;

        // テクスチャが全てnullの場合は押し込みタイプをなしにする
        if ( imageOff == null && imageOn == null && imageHover == null )
        {
            // With nothing to animate, the press is reported without any effect.
            buttonEffectType = ButtonEffectType.None;
        }

        Rect absPosition = GetAbsPosition( position );
        int id = AddNewButton( absPosition );

        // ボタンの押し判定処理
        float mousePositionX = InputHelper.GetMousePositionX();
        float mousePositionY = InputHelper.GetMousePositionY();
        // All must hold: the release is still unclaimed, buttons are enabled, the mouse is inside,
        // this button took the touch-down at an identical rect, InputHelper allows pushes and the
        // button is not disabled.
        if ( InputHelper.GetMouseButtonUpForButton() == true && isAllButtonDisable == false
            && RectHelper.IsCollisionToPoint( absPosition, mousePositionX, mousePositionY ) == true
            && touchDownButtonRect == absPosition && touchDownButtonId == id
            && InputHelper.CanButtonPush() == true
            && isDisable == false )
        {
            InputHelper.SetMouseButtonUpForButton( false );
            // 押し込みタイプがある場合
            if ( BtnEffectManager.IsInit() == true && buttonEffectType == ButtonEffectType.Wait )
            {
                // Wait: the effect starts and this id and rect are remembered; the block that
                // checks IsEffectFinish reports the press later.
                BtnEffectManager.Start( GetAbsPositionBtnEffect( position ), imageOff, imageOn );
                touchDownButtonId = BUTTON_ID_NULL;
                pushDownButtonId = id;
                pushDownButtonRect = absPosition;
            }
            // 高速押し込みタイプがある場合
            else if ( BtnEffectManager.IsInit() == true && buttonEffectType == ButtonEffectType.Fast )
            {
                // Fast: the effect plays but the press counts on this frame.
                BtnEffectManager.Start( GetAbsPositionBtnEffect( position ), imageOff, imageOn );
                touchDownButtonId = BUTTON_ID_NULL;
                isPushed = true;
            }
            // 押し込みタイプがない場合
            else
            {
                // Also reached when BtnEffectManager is not initialized, so Wait and Fast fall
                // back to an immediate press.
                touchDownButtonId = BUTTON_ID_NULL;
                isPushed = true;
            }
            
        }
        // MouseButtonDownを受けられるのは1度だけ
        if ( InputHelper.GetMouseButtonDown() == true )
        {
            // While any effect runs, only non-Wait buttons may take a touch-down, so a Wait button
            // cannot be armed during an effect.
            if ( BtnEffectManager.IsEffect() == false || buttonEffectType != ButtonEffectType.Wait )
            {
                if ( isAllButtonDisable == false && RectHelper.IsCollisionToPoint( absPosition, mousePositionX, mousePositionY ) == true
                    && isDisable == false )
                {
                    touchDownButtonId = id;
                    touchDownButtonRect = absPosition;
                }
            }
        }

        // 演出終了後に押し込み処理を行う
        if ( pushDownButtonId == id && BtnEffectManager.IsEffectFinish() == true )
        {
            // The pending press is cleared once the effect is done even if the rect no longer
            // matches, in which case nothing is reported.
            pushDownButtonId = BUTTON_ID_NULL;
            if ( pushDownButtonRect == absPosition )
            {
                isPushed = true;
            }
        }

        //--------------------------------

        bool isPushOn = false;

        // isPushOn ends up true only when this button holds the touch on this frame and held it on
        // the previous one too, so the first held frame shows no hover image.
        if ( touchDownButtonId == id )
        {
            isPushOn = true;
        }

        if ( isPushOn == true )
        {
            hoverNowFrameButtonId = id;

            if ( hoverPreFrameButtonId != id )
            {
                isPushOn = false;
            }
        }

        // Image choice: off by default; hover while held, unless hover is drawn as an overlay
        // instead; on, taking priority, when this id was held at the end of last frame and the
        // type is None. Disabled buttons show off at half alpha.
        Texture2D imageDraw = imageOff;
        if ( isDisable == false )
        {
            // 押していなくてマウスがコリジョン上に乗っている時
            if ( isHoverPileup == false && isPushOn == true && imageHover != null )
            {
                imageDraw = imageHover;
            }
            // 押している状態の表示
            if ( id == touchDownPreFrameButtonId && imageOn != null && buttonEffectType == ButtonEffectType.None )
            {
                imageDraw = imageOn;
            }
        }

        // 描画
        if ( imageDraw != null )
        {
            // 演出中は座標が変動する
            if ( BtnEffectManager.IsEffect( GetAbsPositionBtnEffect( position ), imageOff, imageOn ) == true )
            {
                // While this button's effect runs, BtnEffectManager supplies the moving position.
                DrawTexture( BtnEffectManager.GetButtonPosition( position ), imageDraw, isDisable );
            }
            else
            {
                DrawTexture( position, imageDraw, isDisable );
            }
        }

        // Overlay mode draws the hover image over the base at rolloverAlpha, but not while this
        // button's effect runs.
        if ( BtnEffectManager.IsEffect( GetAbsPositionBtnEffect( position ), imageOff, imageOn ) == false && isDisable == false
            && isHoverPileup == true && isPushOn == true && imageHover != null )
        {
            DrawTexture( position, imageHover, rolloverAlpha );
        }

        // エフェクト中は押下を無効にする
        if ( ScreenEffectManager.IsEffect() == true )
        {
            // As in the text Button, a screen effect drops the press; for Wait the pending press
            // was already cleared above.
            isPushed = false;
        }

        return isPushed;
    }
    // ボタンを押して離した瞬間で判定
    public static bool Button ( Rect position, Texture2D imageOff, Texture2D imageOn, Texture2D imageHover, bool isDisable, bool isHoverPileup, ButtonEffectType buttonEffectType )
    {
        // Default hover overlay alpha is 0.25.
        return Button( position, imageOff, imageOn, imageHover, isDisable, isHoverPileup, buttonEffectType, 0.25f );
    }
    // ボタンを押して離した瞬間で判定
    public static bool Button ( Rect position, Texture2D imageOff, Texture2D imageOn, Texture2D imageHover, bool isDisable, bool isHoverPileup )
    {
        // Shorter overloads default to Wait, except the image-less one, which uses None.
        return Button( position, imageOff, imageOn, imageHover, isDisable, isHoverPileup, ButtonEffectType.Wait, 0.25f );
    }
    // ボタンを押して離した瞬間で判定
    public static bool Button ( Rect position, Texture2D imageOff, Texture2D imageOn, Texture2D imageHover, bool isDisable )
    {
        return Button( position, imageOff, imageOn, imageHover, isDisable, false, ButtonEffectType.Wait, 0.25f );
    }
    // ボタンを押して離した瞬間で判定
    public static bool Button ( Rect position, Texture2D imageOff, Texture2D imageOn, Texture2D imageHover )
    {
        return Button( position, imageOff, imageOn, imageHover, false, false, ButtonEffectType.Wait, 0.25f );
    }
    // ボタンを押して離した瞬間で判定
    public static bool Button ( Rect position, Texture2D imageOff, Texture2D imageOn )
    {
        return Button( position, imageOff, imageOn, null, false, false, ButtonEffectType.Wait, 0.25f );
    }
    // ボタンを押して離した瞬間で判定
    public static bool Button ( Rect position, Texture2D image )
    {
        return Button( position, image, null, null, false, false, ButtonEffectType.Wait, 0.25f );
    }
    // ボタンを押して離した瞬間で判定
    public static bool Button ( Rect position )
    {
        // With no images nothing is drawn; only the hit rect is registered and tracked.
        return Button( position, null, null, null, false, false, ButtonEffectType.None, 0.25f );
    }

    //---------------------------------------------------------

    // ボタンを押して離した瞬間で判定
    public static bool Button ( Rect position, Color colorOff, Color colorOn, Color colorHover, bool isDisable, bool isHoverPileup, ButtonEffectType buttonEffectType )
    {
        // Three textures are created from the colors and destroyed again on every call, that is,
        // each frame the button is drawn.
        Texture2D offImage = TextureHelper.CreateColorTexture( colorOff );
        Texture2D onImage = TextureHelper.CreateColorTexture( colorOn );
        Texture2D hoverImage = TextureHelper.CreateColorTexture( colorHover );
        bool isPushed = Button( position, offImage, onImage, hoverImage, isDisable, isHoverPileup, buttonEffectType, 0.25f );
        Object.Destroy( offImage );
        Object.Destroy( onImage );
        Object.Destroy( hoverImage );

        return isPushed;
    }
    
    //---------------------------------------------------------
    // ゲージ
    public static void DrawRectGauge ( Rect rect, float now, float max, Color backColor, Color lineColor, Color gaugeColor )
    {
        // 背景
        FillRect( rect, backColor );
        // A 1-unit frame; the bar fills the inside, inset by one unit on each side.
        DrawRect( rect, lineColor, 1 );

        // 補正
        if ( now < 0f )
        {
            // now is clamped to the range 0 to max.
            now = 0f;
        }
        if ( now > max )
        {
            now = max;
        }

        // ゲージ
        float width = max == 0f ? rect.width - 2f : ( rect.width - 2f ) * now / max;
        // Width is the inner width times now/max, and a max of 0 shows a full bar. Example: rect
        // width 102, now 30, max 60 gives 100 * 0.5 = 50.
        width = width > rect.width - 2f ? rect.width - 2f : width;
        float height = rect.height - 2f;
        float left = rect.x + 1f;
        float top = rect.y + 1f;
        FillRect( left, top, width, height, gaugeColor );
    }

    // ゲージ
    public static void DrawTextureGauge ( Rect rect, float now, float max, Texture2D image, Texture2D imageCap, float size, bool isDisable, Color color, GaugeDirc dirc = GaugeDirc.Right )
    {
        // 補正
        if ( now < 0f )
        {
            now = 0f;
        }
        if ( now > max )
        {
            now = max;
        }

        // size scales widths, heights and fill offsets but not rect.x or rect.y; the filled length
        // is in rect units and the source is cut in texture pixels, treating one rect unit as one
        // texture pixel.
        switch( dirc )
        {
            case GaugeDirc.Right:
                // ゲージ
                float wRight = max == 0f ? rect.width : rect.width * now / max;
                // Example: width 200, now 25, max 100 gives 50, so the left 50 texture pixels are
                // drawn 50 * size wide, with the cap placed right after the fill end.
                wRight = wRight > rect.width ? rect.width : wRight;
                // draw
                DrawTexture(
                    new Rect( rect.x, rect.y, wRight * size, rect.height * size ),
                    image,
                    new Rect( 0, 0, wRight, TextureHelper.GetTextureHeight( image ) ),
                    isDisable,
                    color
                );
                // キャップがある時
                if ( imageCap != null )
                {
                    DrawTexture(
                        new Rect( rect.x + wRight * size, rect.y, TextureHelper.GetTextureWidth( imageCap ) * size, TextureHelper.GetTextureHeight( imageCap ) * size ),
                        imageCap,
                        isDisable,
                        color
                    );
                }
                break;
            case GaugeDirc.Up:
                // ゲージ
                float hUp = max == 0f ? rect.height : rect.height * now / max;
                // Fills from the bottom. Example: height 100, now 40 of 100 gives 40; the draw
                // starts 60 * size below rect.y and uses source rows 60 to 100 counted from the
                // top, which DrawTexture flips, so the bottom of the image shows. The cap sits
                // just above the fill top.
                hUp = hUp > rect.height ? rect.height : hUp;
                // draw
                DrawTexture(
                    new Rect( rect.x, rect.y + ( rect.height - hUp ) * size, rect.width * size, hUp * size ),
                    image,
                    new Rect( 0, rect.height - hUp, TextureHelper.GetTextureWidth( image ), hUp ),
                    isDisable,
                    color
                );
                // キャップがある時
                if ( imageCap != null )
                {
                    DrawTexture(
                        new Rect(
                            rect.x,
                            rect.y + ( rect.height - hUp ) * size - TextureHelper.GetTextureHeight( imageCap ) * size,
                            TextureHelper.GetTextureWidth( imageCap ) * size, TextureHelper.GetTextureHeight( imageCap ) * size ),
                        imageCap,
                        isDisable,
                        color
                    );
                }
                break;
        }

    }
    public static void DrawTextureGauge ( Rect rect, float now, float max, Texture2D image, Texture2D imageCap, bool isDisable, Color color )
    {
        // Shorter forms use size 1, white and Right.
        DrawTextureGauge( rect, now, max, image, imageCap, 1f, isDisable, color, GaugeDirc.Right );
    }
    public static void DrawTextureGauge ( Rect rect, float now, float max, Texture2D image, Texture2D imageCap, bool isDisable )
    {
        DrawTextureGauge( rect, now, max, image, imageCap, 1f, isDisable, Color.white, GaugeDirc.Right );
    }
    public static void DrawTextureGauge ( Rect rect, float now, float max, Texture2D image, Texture2D imageCap )
    {
        DrawTextureGauge( rect, now, max, image, imageCap, 1f, false, Color.white, GaugeDirc.Right );
    }
    public static void DrawTextureGauge ( Rect rect, float now, float max, Texture2D image, bool isDisable )
    {
        DrawTextureGauge( rect, now, max, image, null, 1f, isDisable, Color.white, GaugeDirc.Right );
    }
    public static void DrawTextureGauge ( Rect rect, float now, float max, Texture2D image )
    {
        DrawTextureGauge( rect, now, max, image, null, 1f, false, Color.white, GaugeDirc.Right );
    }



    //---------------------------------------------------------
    // マルチライン入力
    public static string TextField ( Rect position, float returnWidth, string text, int maxLength, bool isSingleLine, Texture2D texBack, TextureText tt, bool isDisable, ref bool isPushEnter, int fieldID = 1 )
    {
        // The text area is the position inset by the margins on each side; the background, when
        // given, covers the full position.
        float marginX = GUIHelper.TextFieldMarginX;
        float marginY = GUIHelper.TextFieldMarginY;

        float width = position.width - marginX * 2;
        float height = position.height - marginY * 2;

        float x = position.x + marginX;
        float y = position.y + marginY;

        if ( text == null )
        {
            // Null input is treated as empty; lastText keeps the value before this frame's edit
            // for rollback.
            text = string.Empty;
        }
        string lastText = text;

        if ( texBack != null )
        {
            DrawTexture( position, texBack );
        }

        //-----
        // 描画
        GUIStyle guiStyle = new GUIStyle();
        guiStyle.font = useFont;
        // Font size and color come from tt, scaled like labels; GUI.TextField gets one more than
        // maxLength as its own length limit.
        guiStyle.fontSize = (int)( tt.GetTextSize() * drawSizeRatioFont );
        guiStyle.normal.textColor = tt.GetColor();
        text = GUI.TextField( GetAbsPositionGUI( new Rect( x, y, width, height ) ), text, maxLength + 1, guiStyle );

        // text内に改行が含まれる場合はtrueにする
        isPushEnter = false;
        // Any newline in the returned text, typed or pasted, counts as Enter.
        if ( text.Split( '\n' ).Length >= 2 )
        {
            isPushEnter = true;
        }

        // 幅での折り返し
        {
            // A positive returnWidth rewraps the text to that width through TextureText and joins
            // the lines back; zero or less leaves it as typed.
            if ( returnWidth > 0 )
            {
                text = StringHelper.ConvertStringListToString( TextureText.SplitTextByWidth( text, tt.GetTextSize(), returnWidth ) );
            }
        }

        // カウント
        char[] chArray = text.ToCharArray();
        // Characters CharHelper.IsHankaku accepts count 1, all others 2. Counting happens after
        // the rewrap, so any characters it inserts are included.
        int count = 0;
        for ( int i = 0; i < chArray.Length; i++ )
        {
            if ( CharHelper.IsHankaku( chArray[i] ) == true )
            {
                count++;
            }
            else
            {
                count += 2;
            }
        }

        if ( count > maxLength )
        {
            // Over the limit, the whole edit is discarded for this frame. Example: "ab" plus two
            // characters counting 2 each totals 6, which exceeds maxLength 5 and restores the
            // previous text.
            text = lastText;
        }

        if ( isSingleLine == true )
        {
            // マルチライン不可
            if ( text.IndexOf( '\n' ) >= 0 )
            {
                // Single-line fields keep only what precedes the first newline; Enter was already
                // detected above.
                text = text.Substring( 0, text.IndexOf( '\n' ) );
            }
        }

        // 文字列の保存
        tt.SetAreaSize( new Vector2( width, height ) );
        // tt receives the area size before the final text, then Apply.
        tt.SetValue( text );
        tt.Apply();

        return text;
    }

    // テキスト入力フィールドの表示
    public static string TextField ( Rect position, string text, int maxLength, bool isSingleLine, Texture2D texBack, TextureText tt, bool isDisable, ref bool isPushEnter, int fieldID = 1 )
    {
        // returnWidth defaults to the full position width, margins included.
        return TextField( position, position.width, text, maxLength, isSingleLine, texBack, tt, isDisable, ref isPushEnter, fieldID );
    }
    public static string TextField ( Rect position, string text, int maxLength, bool isSingleLine, Texture2D texBack, TextureText tt, ref bool isPushEnter, int fieldID = 1 )
    {
        return TextField( position, position.width, text, maxLength, isSingleLine, texBack, tt, false, ref isPushEnter, fieldID );
    }
    public static string TextField ( Rect position, string text, int maxLength, bool isSingleLine, Texture2D texBack, TextureText tt, bool isDisable, int fieldID = 1 )
    {
        // Throwaway flag for callers that do not need the Enter result.
        bool t = false;

        return TextField( position, position.width, text, maxLength, isSingleLine, texBack, tt, isDisable, ref t, fieldID );
    }
    public static string TextField ( Rect position, string text, int maxLength, bool isSingleLine, Texture2D texBack, TextureText tt, int fieldID = 1 )
    {
        bool t = false;

        return TextField( position, position.width, text, maxLength, isSingleLine, texBack, tt, false, ref t, fieldID );
    }
    
    //---------------------------------------------------------
    // Texture生成
    public static Texture2D CreateColorTexture ( Color color )
    {
        // 1x1 texture, so the loops set its single pixel, and Apply uploads it; the caller owns
        // the result and destroys it.
        Texture2D texture = new Texture2D( 1, 1 );

        for ( int y = 0; y < texture.height; y++ )
        {
            for ( int x = 0; x < texture.width; x++ )
            {
                texture.SetPixel( x, y, color );
            }
        }

        texture.Apply();

        return texture;
    }
}
