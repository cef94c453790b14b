/*
 * Asks the user for a line of text in a popup with OK and Cancel buttons, then passes the result
 * and the text to a callback after the close animation. CreateWindow picks the texture, centres
 * the window and builds it, and WindowManager runs the animation and drawing. Draw places the
 * message, the text field and both buttons. The text field writes into ttInput. OK, Cancel or
 * confirming the field sets result and calls Close. OnCloseFinish reads the text back from ttInput
 * before releasing it.
 */
using UnityEngine;

public class InputTextWindow : Window
{
    public delegate void OnCloseFinishHandler(Result result, string inputText);

    TextureText ttComment;
    TextureText ttInput;

    /// <summary>
    /// This value is static, so the length limit is shared. Each constructor call and each
    /// SetInputLength call overwrites the one value used by every InputTextWindow's text field.
    /// </summary>
    private static int maxLen = 0;

    /// <summary>
    /// Stays Null unless OK, Enter or Cancel sets it, so a window closed any other way reports Null
    /// to the callback.
    /// </summary>
    Result result;

    WindowType windowType = WindowType.Normal;
    /// <summary>
    /// An all-zero rect selects the text field overload without an explicit width. Any non-zero
    /// member makes DrawTextField pass this rect's width.
    /// </summary>
    Rect textRect;

    OnCloseFinishHandler onCloseFinish;

    public enum Result
    {
        Null,
        OK,
        Cancel,
    }

    public enum WindowType
    {
        Normal,     // 小サイズ
        Middle,     // 中サイズ
        Big,        // 大サイズ
    }

    public InputTextWindow(Rect rectOpen, Rect rectClose, Texture2D texWin, WindowType windowType, Rect textRect, string title, string message, string defaultText, int maxLength, OnCloseFinishHandler onCloseFinish)
        : base(rectOpen, rectClose, texWin, title)
    {
        EnableDarkScreen(Consts.CommonDarkScreenColor);

        this.windowType = windowType;
        this.textRect = textRect;

        ttComment = new TextureText(message, Consts.WindowMessageFontSize, Color.white);
        ttInput = new TextureText(defaultText, 20, Color.white);

        this.onCloseFinish = onCloseFinish;

        maxLen = maxLength;
    }

    /// <summary>
    /// Both short overloads pass an all-zero rect, which DrawTextField treats as no custom width.
    /// </summary>
    public static Window CreateWindow(string title, string message, string defaultText, int maxLength, OnCloseFinishHandler onCloseFinish)
    {
        Rect textRect = new Rect(0, 0, 0, 0);
        return CreateWindow(WindowType.Normal, textRect, title, message, defaultText, maxLength, onCloseFinish);
    }

    public static Window CreateWindow(WindowType windowType, string title, string message, string defaultText, int maxLength, OnCloseFinishHandler onCloseFinish)
    {
        Rect textRect = new Rect(0, 0, 0, 0);
        return CreateWindow(windowType, textRect, title, message, defaultText, maxLength, onCloseFinish);
    }

    public static Window CreateWindow(WindowType windowType, Rect rect, string title, string message, string defaultText, int maxLength, OnCloseFinishHandler onCloseFinish)
    {
        Texture2D texWin = null;
        
        // All three size types select the same popup texture here, so the window size is the same
        // for each.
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

        float winWidth = TextureHelper.GetTextureWidth(texWin);
        float winHeight = TextureHelper.GetTextureHeight(texWin);
        Rect screenRect = GlobalData.GetWindowAreaRect();
        Rect rectOpen = new Rect(screenRect.x + (screenRect.width - winWidth) / 2, screenRect.y + (screenRect.height - winHeight) / 2, winWidth, winHeight);
        Rect rectClose = new Rect(screenRect.x + (screenRect.width - 10) / 2, screenRect.y + (screenRect.height - 10) / 2, 10, 10);

        InputTextWindow window = new InputTextWindow(rectOpen, rectClose, texWin, windowType, rect, title, message, defaultText, maxLength, onCloseFinish);
        return window;
    }

    public override void OnCloseFinish()
    {
        base.OnCloseFinish();

        // The text is taken before ttInput is destroyed below, because the callback needs it after
        // the object is gone.
        string text = ttInput.ToString();

        if (this.ttComment != null)
        {
            this.ttComment.Destroy();
            this.ttComment = null;
        }
        
        if (this.ttInput != null)
        {
            this.ttInput.Destroy();
            this.ttInput = null;
        }


        // The shared GUIHelper text field margins are set back to 5 by 5 when the window finishes
        // closing.
        GUIHelper.TextFieldMarginX = 5;
        GUIHelper.TextFieldMarginY = 5;

            
        if (onCloseFinish != null)
        {
            onCloseFinish(result, text);
        }
    }

    public override void Update()
    {
        base.Update();
    }

    public override void Draw()
    {
        base.Draw();

        if (this.isOpen && this.isOpenCloseFinish)
        {
            float commentPosX = 0f;
            float commentPosY = 0f;

            // The message is centred horizontally: x is the window middle plus 8 pixels, drawn
            // with HCenter alignment.
            commentPosX = this.rectNow.x + 8f + this.rectNow.width / 2f;
            commentPosY = this.rectNow.y + 35f;
            this.ttComment.Draw(commentPosX, commentPosY, TextureText.TextAlign.HCenter);

            DrawTextField();

            Texture2D texBtn = CommonTextureManager.texBtnOK;
            Texture2D texBtnOn = CommonTextureManager.texBtn_btn_efect_comm_00;
            Texture2D texBtnOut = CommonTextureManager.texBtn_btn_efect_comm_01;

            float width = TextureHelper.GetTextureWidth(texBtn);
            float height = TextureHelper.GetTextureHeight(texBtn);

            float x = 0;
            float y = 0;

            // OK sits 30 pixels in and 110 pixels down from the window corner. Cancel, below, is
            // 180 pixels further right on the same row.
            x = this.rectNow.x + 30f;
            y = this.rectNow.y + 110f;
            bool isPushOkButton = false;
            if (CommonGUI.Button(new Rect(x, y, width, height), texBtn, texBtnOn, texBtnOut, isPushOkButton, true, SE.ID.MenuOK))
            {
                if (WindowManager.IsFocus(this))
                {
                    OnPushOkButton();
                }
            }

            Texture2D texBtnCancel = CommonTextureManager.texBtnCancel;
            Texture2D texBtnCancelOn = CommonTextureManager.texBtn_btn_efect_comm_00;
            Texture2D texBtnCancelOut = CommonTextureManager.texBtn_btn_efect_comm_01;

            float cwidth = TextureHelper.GetTextureWidth(texBtnCancel);
            float cheight = TextureHelper.GetTextureHeight(texBtnCancel);

            float cx = 0;
            float cy = 0;

            cx = this.rectNow.x + 30f + 180f;
            cy = this.rectNow.y + 110f;
            // Like OK, Cancel is honoured only while this window is the last entry of the
            // WindowManager list.
            if (CommonGUI.Button(new Rect(cx, cy, cwidth, cheight), texBtnCancel, texBtnCancelOn, texBtnCancelOut, false, true, SE.ID.MenuCancel))
            {
                if (WindowManager.IsFocus(this))
                {
                    result = Result.Cancel;
                    Close(Consts.CommonWindowOpenCloseTime);
                }
            }
        }
    }

    private void OnPushOkButton()
    {
        result = Result.OK;
        Close(Consts.CommonWindowOpenCloseTime);
    }

    public override void DrawTextField()
    {
        base.DrawTextField();
        // テキスト入力欄表示
        Texture2D texInputText = CommonTextureManager.texOptionInputnumform001;
        float textAreaWidth = 200;
        float textAreaHeight = 40;

        float x = 0;
        float y = 0;

        // The field is centred on the window using the input-frame texture width, 63 pixels below
        // the top. Its drawn area is a fixed 200 by 40.
        x = this.rectNow.x + this.rectNow.width / 2 - TextureHelper.GetTextureWidth(texInputText) / 2;
        y = this.rectNow.y + 63f;

        // GUIHelper margins are global. They are saved, set to 5 by 9 for this field, and restored
        // afterwards so other text fields keep their own margins.
        float oldMarginX = GUIHelper.TextFieldMarginX;
        float oldMarginY = GUIHelper.TextFieldMarginY;

        bool isEntered = false;

        GUIHelper.TextFieldMarginX = 5f;
        GUIHelper.TextFieldMarginY = 9f;

        if (textRect.x != 0 || textRect.y != 0 || textRect.width != 0 || textRect.height != 0)
        {
            GUIHelper.TextField(new Rect(x, y, textAreaWidth, textAreaHeight), textRect.width, ttInput.ToString(), maxLen, true, texInputText, ttInput, false, ref isEntered, 1);
        }
        else
        {
            GUIHelper.TextField(new Rect(x, y, textAreaWidth, textAreaHeight), ttInput.ToString(), maxLen, true, texInputText, ttInput, false, ref isEntered, 1);
        }

        GUIHelper.TextFieldMarginX = oldMarginX;
        GUIHelper.TextFieldMarginY = oldMarginY;

        // TextField sets isEntered through ref when the user confirms the entry, and this is
        // handled exactly like pressing OK.
        if (isEntered == true)
        {
            OnPushOkButton();
        }
    }

    /// <summary>
    /// Changes the limit for every InputTextWindow, including one already open. A later constructor
    /// call overwrites it again.
    /// </summary>
    public static void SetInputLength(int len)
    {
        maxLen = len;
    }
}
