/*
 * Base popup that animates between a small closed rect and its open rect, and draws a backdrop,
 * the frame texture and a title. Open and Close only switch state and reset the timer.
 * WindowManager's per-frame Update advances the timer and interpolates rectNow. At the end of an
 * opening it calls OnOpenFinish and then the onOpenFinish delegate. Once a window is closed and
 * its animation has ended, WindowManager removes it and calls OnCloseFinish, which subclasses
 * extend to release their textures and notify callers.
 */
using UnityEngine;

public class Window
{
    public delegate void OnOpenFinishHandler(Window window);
    /// <summary>
    /// Called after OnOpenFinish when an opening animation ends, with this window as the argument.
    /// It is not called when a close animation ends.
    /// </summary>
    public OnOpenFinishHandler onOpenFinish = null;

    private bool _isOpen = false;
    public bool isOpen
    {
        get { return _isOpen; }
        protected set { _isOpen = value; }
    }

    /// <summary>
    /// isOpen is the target state, and isOpenCloseFinish says whether the animation toward it has
    /// ended. When the window is closed and the animation has finished, WindowManager drops it on
    /// its next Update.
    /// </summary>
    private bool _isOpenCloseFinish = false;
    public bool isOpenCloseFinish
    {
        get { return _isOpenCloseFinish; }
        protected set { _isOpenCloseFinish = value; }
    }
    
    private float openCloseTimeNow = 0f;
    private float openCloseTimeMax = 0f;
    protected float openCloseTimeRatio = 0f;

    protected Rect rectOpen = new Rect(0, 0, 0, 0);
    protected Rect rectClose = new Rect(0, 0, 0, 0);
    protected Rect rectNow = new Rect(0, 0, 0, 0);

    private Texture2D texDarkScreen = null;
    private Texture2D texWin = null;
    private TextureText ttTitle = null;
    private float titlePosX = 0f;

    /// <summary>
    /// Caps one frame's step. A 0.5-second frame advances the animation by only 0.1, so a slow
    /// frame cannot skip the animation in one jump.
    /// </summary>
    private float deltaTimeMax = 0.1f;

    /// <summary>
    /// ウィンドウを生成します
    /// </summary>
    /// <param name="rectOpen">開いた時のRect</param>
    /// <param name="rectClose">閉じてる時のRect</param>
    /// <param name="texWin">ウィンドウの画像</param>
    /// <param name="title">タイトル</param>
    public Window(Rect rectOpen, Rect rectClose, Texture2D texWin, string title)
    {
        // 初期化
        this.isOpen = false;
        // A new window counts as closed and finished. If it is added to WindowManager without
        // being opened, the next WindowManager.Update removes it and calls OnCloseFinish.
        this.isOpenCloseFinish = true;

        this.rectOpen = rectOpen;
        this.rectClose = rectClose;
        this.rectNow = rectClose;
        this.texWin = texWin;

        this.ttTitle = new TextureText(title, Consts.WindowTitleFontSize, Consts.WindowTitleColor);
        this.ttTitle.SetColorShadow(ColorHelper.RGBA2Color(165, 212, 173, 255));
        this.ttTitle.Apply();
    }

    /// <summary>
    /// ウィンドウを開く
    /// </summary>
    public void Open(float openTime)
    {
        // Ignored when the window is already open, so a second call does not restart the
        // animation.
        if (this.isOpen == false)
        {
            this.isOpen = true;
            this.isOpenCloseFinish = false;
            this.openCloseTimeNow = 0f;
            this.openCloseTimeMax = openTime;
            this.openCloseTimeRatio = this.openCloseTimeNow / this.openCloseTimeMax;
        }
    }

    /// <summary>
    /// ウィンドウを閉じる
    /// </summary>
    public void Close(float closeTime)
    {
        // Ignored when the window is already closed or closing, so repeated presses of a close
        // button request only one close.
        if (this.isOpen == true)
        {
            this.isOpen = false;
            this.isOpenCloseFinish = false;
            this.openCloseTimeNow = 0f;
            this.openCloseTimeMax = closeTime;
            this.openCloseTimeRatio = this.openCloseTimeNow / this.openCloseTimeMax;
        }
    }

    /// <summary>
    /// ウィンドウを閉じるアニメーションが終わった時に呼び出される
    /// </summary>
    public virtual void OnCloseFinish()
    {
        if (this.ttTitle != null)
        {
            this.ttTitle.Destroy();
            this.ttTitle = null;
        }

        DisableDarkScreen();
    }

    protected virtual void OnOpenFinish()
    {

    }

    /// <summary>
    /// WindowManagerから呼び出される
    /// </summary>
    public virtual void Update()
    {
        // Open/Closeアニメーション
        if (this.isOpenCloseFinish == false)
        {
            // Example: with a 0.3-second time and 0.1-second frames, the ratio runs about 0.33 and
            // then 0.67. Once the accumulated time reaches the maximum, rectNow snaps to the end
            // rect.
            this.openCloseTimeNow += Mathf.Min(Time.deltaTime, this.deltaTimeMax);
            if (this.openCloseTimeMax <= this.openCloseTimeNow)
            {
                // Open/Closeアニメーション終了
                this.isOpenCloseFinish = true;

                if (isOpen == true)
                {
                    // 開いた時の座標にしておく
                    this.rectNow = this.rectOpen;
                    
                    OnOpenFinish();
                    if (this.onOpenFinish != null)
                    {
                        this.onOpenFinish(this);
                    }
                }
                else
                {
                    // 閉じてる時の座標にしておく
                    this.rectNow = this.rectClose;
                }
            }
            else
            {
                // Open/Closeアニメ中
                this.openCloseTimeRatio = this.openCloseTimeNow / this.openCloseTimeMax;
                if (isOpen == true)
                {
                    this.rectNow = RectHelper.Lerp(this.rectClose, this.rectOpen, this.openCloseTimeRatio);
                }
                else
                {
                    this.rectNow = RectHelper.Lerp(this.rectOpen, this.rectClose, this.openCloseTimeRatio);
                }
            }
        }
    }

    public virtual void Draw()
    {
        if (this.texDarkScreen != null)
        {
            // The backdrop is drawn first, across the whole screen area through the button helper,
            // so it lies under the window frame.
            GUIHelper.Button(GlobalData.GetScreenAreaRect(), this.texDarkScreen, null, null, false, false, GUIHelper.ButtonEffectType.None);
        }
        
        if (this.texWin != null)
        {
            GUIHelper.DrawTexture(this.rectNow, this.texWin);
        }
        
        // The title appears only when the window is fully open, 40 pixels in and 30 pixels down
        // from the window corner.
        if (isOpen && isOpenCloseFinish)
        {
            float posX = rectNow.x + 40;
            float posY = rectNow.y + 30;
            ttTitle.Draw(posX, posY, TextureText.TextAlign.Left | TextureText.TextAlign.VCenter);
        }
    }

    public virtual void DrawTextField()
    {

    }

    public void EnableDarkScreen(Color color)
    {
        // Any earlier backdrop texture is released first, so a second call replaces it instead of
        // keeping both.
        DisableDarkScreen();

        texDarkScreen = TextureHelper.CreateColorTexture(color);
    }

    public void DisableDarkScreen()
    {
        if(texDarkScreen != null)
        {
            Object.Destroy(texDarkScreen);
            texDarkScreen = null;
        }
    }

    protected void SetTexWin(Texture2D tex)
    {
        this.texWin = tex;
    }

    protected void SetTitle(string title)
    {
        ttTitle.SetValue(title);
        ttTitle.Apply();
    }

    protected void SetTitleColor(Color color)
    {
        ttTitle.SetColor(color);
        ttTitle.Apply();
    }

    protected void SetTitleColorShadow(Color color)
    {
        ttTitle.SetColorShadow(color);
        ttTitle.Apply();
    }

    protected float GetTitlePosX()
    {
        return titlePosX;
    }

    protected float SetTitlePosX(float fx)
    {
        return titlePosX = fx;
    }

    public bool IsOpenFinish()
    {
        return this.isOpen && this.isOpenCloseFinish;
    }
}
