/*
 * Shows a popup with a message and an optional OK button, in three layouts, with optional
 * automatic closing and an optional modal mode. The shorter CreateWindow overloads fill in
 * defaults (Normal layout, no auto close, not modal, standard font size) and pass them to the last
 * one, which centres the window and builds it. WindowManager then calls Update, which advances the
 * base animation, counts the auto-close time and keeps a modal window on top. It also calls Draw,
 * which draws the button and the message. After the close animation, OnCloseFinish releases the
 * message texture and calls the callback.
 */
using UnityEngine;

public class MessageWindow : Window
{
    public delegate void OnCloseFinishHandler();

    const int MaxTextLength = 512;
    TextureText ttComment;

    /// <summary>
    /// Draw reads this public switch every frame. When it is false no OK button is drawn, so the
    /// window must be closed by auto close or by a call such as ExecOkButton.
    /// </summary>
    public bool isDrawOkButton = true;
    public enum WindowType
    {
        Normal,     // 通常小サイズ
        Middle,     // 中サイズ
        Big,        // 大サイズ
    }

    WindowType windowType;
    bool isAutoClose = false;
    float autoCloseTime = 0f;
    float autoCloseTimer = 0f;
    /// <summary>
    /// When true, Update moves this window to the end of the WindowManager list every frame, so
    /// windows added later never keep focus away from it.
    /// </summary>
    bool isModalWindow = false;
    Result result;

    OnCloseFinishHandler onCloseFinish;

    enum Result
    {
        Null,
        OK,
    }

    public MessageWindow(Rect rectOpen, Rect rectClose, Texture2D texWin, WindowType windowType, float autoCloseTime, bool isModalWindow, string title, string message, int messageFontSize, OnCloseFinishHandler onCloseFinish)
        : base(rectOpen, rectClose, texWin, title)
    {
        title = title.Substring(0, Mathf.Min(title.Length, MaxTextLength));
        // The message is cut to at most MaxTextLength characters before its text texture is built.
        message = message.Substring(0, Mathf.Min(message.Length, MaxTextLength));
        this.windowType = windowType;

        // A zero or negative time leaves auto close off. A positive time turns it on with the
        // timer at zero.
        if (autoCloseTime > 0f)
        {
            this.isAutoClose = true;
            this.autoCloseTime = autoCloseTime;
            this.autoCloseTimer = 0f;
        }
        this.isModalWindow = isModalWindow;

        EnableDarkScreen(Consts.CommonDarkScreenColor);
        ttComment = new TextureText(message, messageFontSize, Color.black);
		
		// Normal wraps the text to the open width less 70 pixels. Middle and Big wrap it to the
		// open width less 50.
		if(windowType == WindowType.Normal)
		{
			ttComment.SetAreaSize(new Vector2(rectOpen.width-70f, Screen.height));
		}
		else if(windowType == WindowType.Middle)
		{
			ttComment.SetAreaSize(new Vector2(rectOpen.width-50f, Screen.height));
		}
		else if(windowType == WindowType.Big)
		{
			ttComment.SetAreaSize(new Vector2(rectOpen.width-50f, Screen.height));
		}
        ttComment.Apply();

        this.onCloseFinish = onCloseFinish;
    }

    /// <summary>
    /// The short overloads use no auto close (time 0) and no modal mode. They use the Normal layout
    /// and the standard font size unless these are given.
    /// </summary>
    public static MessageWindow CreateWindow(string title, string message, OnCloseFinishHandler onCloseFinish)
    {
        return CreateWindow(WindowType.Normal, 0f, false, title, message, Consts.WindowMessageFontSize, onCloseFinish);
    }
    
    public static MessageWindow CreateWindow(string title, string message, int messageFontSize, OnCloseFinishHandler onCloseFinish)
    {
        return CreateWindow(WindowType.Normal, 0f, false, title, message, messageFontSize, onCloseFinish);
    }

    public static MessageWindow CreateWindow(WindowType windowType, string title, string message, OnCloseFinishHandler onCloseFinish)
    {
        return CreateWindow(windowType, 0f, false, title, message, Consts.WindowMessageFontSize, onCloseFinish);
    }

    public static MessageWindow CreateWindow(WindowType windowType, float autoCloseTime, bool isModalWindow, string title, string message, OnCloseFinishHandler onCloseFinish)
    {
        return CreateWindow(windowType, autoCloseTime, isModalWindow, title, message, Consts.WindowMessageFontSize, onCloseFinish);
    }

    public static MessageWindow CreateWindow(WindowType windowType, float autoCloseTime, bool isModalWindow, string title, string message, int messageFontSize, OnCloseFinishHandler onCloseFinish)
    {
        Texture2D texWin = null;

        if (windowType == WindowType.Normal)
        {
            texWin = CommonTextureManager.texPopupWin001;
        }
        else if (windowType == WindowType.Middle)
        {
            texWin = CommonTextureManager.texPopupWin001;
        }
        else if (windowType == WindowType.Big)
        {
            texWin = CommonTextureManager.texPopupWin001;
        }

        // Returns null, after logging, when the texture is missing. Otherwise a 600-wide window in
        // a 960-wide area starting at 0 gets x 180, and the close rect is a 10 by 10 square at the
        // centre.
        if (texWin != null)
        {
            float winWidth = TextureHelper.GetTextureWidth(texWin);
            float winHeight = TextureHelper.GetTextureHeight(texWin);
            Rect screenRect = GlobalData.GetWindowAreaRect();
            Rect rectOpen = new Rect(screenRect.x + (screenRect.width - winWidth) / 2, screenRect.y + (screenRect.height - winHeight) / 2, winWidth, winHeight);
            Rect rectClose = new Rect(screenRect.x + (screenRect.width - 10) / 2, screenRect.y + (screenRect.height - 10) / 2, 10, 10);

            MessageWindow window = new MessageWindow(rectOpen, rectClose, texWin, windowType, autoCloseTime, isModalWindow, title, message, messageFontSize, onCloseFinish);
            return window;
        }
        else
        {
            DebugUtils.Log(message + " texture null\n");
        }

        return null;
    }

    public override void OnCloseFinish()
    {
        base.OnCloseFinish();

        if (this.ttComment != null)
        {
            this.ttComment.Destroy();
            this.ttComment = null;
        }

        if (onCloseFinish != null)
        {
            onCloseFinish();
        }
    }

    public override void Update()
    {
        base.Update();

        // The timer runs only once the open animation has finished. With autoCloseTime 2, the
        // window stays fully open for 2 seconds and then starts closing. Clearing isAutoClose
        // stops Close from being requested again on later frames.
        if (this.isAutoClose && IsOpenFinish())
        {
            autoCloseTimer += Time.deltaTime;
            if (autoCloseTimer >= autoCloseTime)
            {
                isAutoClose = false;
                result = Result.OK;
                Close(Consts.CommonWindowOpenCloseTime);
            }
        }

        // This runs every frame while the window is in the manager's list, including during its
        // close animation.
        if (this.isModalWindow == true)
        {
            WindowManager.FocusWindow(this);
        }
    }

    public override void Draw()
    {
        base.Draw();

        if (this.isOpen && this.isOpenCloseFinish)
        {
            if (this.isDrawOkButton)
            {
                ButtonOkButton(true);
            }

			// Each layout places the message differently. Normal uses the standard position,
			// Middle drops it 12 pixels, and Big puts it 40 pixels below the window top.
			if(this.windowType == WindowType.Normal)
			{
				float commentPosX = 0f;
				float commentPosY = 0f;
				commentPosX = this.rectNow.x + Consts.WindowMessageX;
				commentPosY = this.rectNow.y + Consts.WindowMessageY;
				this.ttComment.Draw(commentPosX, commentPosY, TextureText.TextAlign.Default);
			}
			else if(windowType == WindowType.Middle)
			{
				float commentPosX = 0f;
				float commentPosY = 0f;
				commentPosX = this.rectNow.x + Consts.WindowMessageX;
				commentPosY = this.rectNow.y + Consts.WindowMessageY + 12f;
				this.ttComment.Draw(commentPosX, commentPosY);
			}
			else if(windowType == WindowType.Big)
			{
				float commentPosX = this.rectNow.x + Consts.WindowMessageX;
				float commentPosY = this.rectNow.y + 40f;
				this.ttComment.Draw(commentPosX, commentPosY);
			}
        }
    }

    public Rect GetRectOkButton()
    {
        Texture2D texBtn = CommonTextureManager.texBtnOK;
        float btnWidth = TextureHelper.GetTextureWidth(texBtn);
        float btnHeight = TextureHelper.GetTextureHeight(texBtn);

        float x = 0f;
        float y = 0f;

        x = CommonGUI.PosXBtnCenter(this.rectOpen, texBtn);
        y = CommonGUI.PosYBtnBottom(this.rectOpen, texBtn);
        return new Rect(x, y, btnWidth, btnHeight);
    }

    public void ExecOkButton()
    {
        result = Result.OK;
        Close(Consts.CommonWindowOpenCloseTime);
    }

    /// <summary>
    /// Returns true only when the button is pressed while this window is focused. With isExec
    /// false, the press is reported without closing.
    /// </summary>
    public bool ButtonOkButton(bool isExec)
    {
        bool isPush = false;

        Texture2D texBtn = CommonTextureManager.texBtnOK;
        Texture2D texBtnOn = CommonTextureManager.texBtn_btn_efect_comm_00;
        Texture2D texBtnOut = CommonTextureManager.texBtn_btn_efect_comm_01;

        if (CommonGUI.Button(GetRectOkButton(), texBtn, texBtnOn, texBtnOut, false, true, SE.ID.MenuOK))
        {
            if (WindowManager.IsFocus(this))
            {
                if (isExec == true)
                {
                    ExecOkButton();
                }
                isPush = true;
            }
        }
        return isPush;
    }
}
