/*
 * Shows a popup with a message, a check box and an OK button, and reports the check box state to a
 * callback once the close animation ends. CreateWindow centres the window and builds it.
 * WindowManager then drives the base open and close animation and calls Draw. Pressing OK while
 * this window is focused starts Close. WindowManager later calls OnCloseFinish, which invokes the
 * callback and then releases the text and the check box.
 */
using UnityEngine;

public class CheckBoxWindow : Window
{
    public delegate void OnCloseFinishHandler(bool isChecked);

    const int MaxTextLength = 512;
    TextureText ttComment;

    CheckBox checkBox;
    Result result;

    OnCloseFinishHandler onCloseFinish;

    enum Result
    {
        Null,
        OK,
    }

    /// <summary>
    /// The message is cut to at most MaxTextLength characters, so a 600-character message keeps its
    /// first 512. It is wrapped to the open width less 70 pixels. The dark backdrop is created
    /// before the first Draw.
    /// </summary>
    public CheckBoxWindow(Rect rectOpen, Rect rectClose, Texture2D texWin, string checkBoxText, string title, string message, OnCloseFinishHandler onCloseFinish)
        : base(rectOpen, rectClose, texWin, title)
    {
        title = title.Substring(0, Mathf.Min(title.Length, MaxTextLength));
        message = message.Substring(0, Mathf.Min(message.Length, MaxTextLength));

        checkBox = new CheckBox(18, 18, false, checkBoxText);

        EnableDarkScreen(Consts.CommonDarkScreenColor);
        ttComment = new TextureText(message, Consts.WindowMessageFontSize, Color.white);
        ttComment.SetAreaSize(new Vector2(rectOpen.width - 70f, Screen.height));
        ttComment.Apply();

        this.onCloseFinish = onCloseFinish;
    }

    /// <summary>
    /// Returns null, after logging, when the popup texture is not loaded. Otherwise the open rect
    /// is centred: with a window area at x 0 that is 960 wide and a 600-wide texture, x is 180. The
    /// close rect is a 10 by 10 square at the same centre.
    /// </summary>
    public static CheckBoxWindow CreateWindow(string title, string message, string checkBoxText, OnCloseFinishHandler onCloseFinish)
    {
        Texture2D texWin = CommonTextureManager.texPopupWin001;

        if (texWin != null)
        {
            float winWidth = TextureHelper.GetTextureWidth(texWin);
            float winHeight = TextureHelper.GetTextureHeight(texWin);
            Rect screenRect = GlobalData.GetWindowAreaRect();
            Rect rectOpen = new Rect(screenRect.x + (screenRect.width - winWidth) / 2, screenRect.y + (screenRect.height - winHeight) / 2, winWidth, winHeight);
            Rect rectClose = new Rect(screenRect.x + (screenRect.width - 10) / 2, screenRect.y + (screenRect.height - 10) / 2, 10, 10);

            CheckBoxWindow window = new CheckBoxWindow(rectOpen, rectClose, texWin, checkBoxText, title, message, onCloseFinish);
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
        
        if (onCloseFinish != null)
        {
            // The check box is read before it is destroyed below, so the callback sees the state
            // the user left it in.
            onCloseFinish(checkBox.IsChecked());
        }

        if (this.ttComment != null)
        {
            this.ttComment.Destroy();
            this.ttComment = null;
        }

        if (this.checkBox != null)
        {
            this.checkBox.Destroy();
            this.checkBox = null;
        }
    }

    public override void Update()
    {
        base.Update();
    }

    public override void Draw()
    {
        base.Draw();

        // Controls appear only once the window is fully open. At that point rectNow equals
        // rectOpen, so the check box placed from rectOpen lines up with the message placed from
        // rectNow.
        if (this.isOpen && this.isOpenCloseFinish)
        {
            ButtonOkButton(true);

            float x = 0f;
            float y = 0f;

            x = this.rectNow.x + Consts.WindowMessageX;
            // The message sits 18 pixels above the standard message position, and the check box
            // sits 18 pixels below it.
            y = this.rectNow.y + Consts.WindowMessageY - 18;
            this.ttComment.Draw(x, y, TextureText.TextAlign.Default);

            x = this.rectOpen.x + Consts.WindowMessageX;
            y = this.rectOpen.y + Consts.WindowMessageY + 18;
            this.checkBox.Draw(x, y);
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
        this.result = Result.OK;
        Close(Consts.CommonWindowOpenCloseTime);
    }

    /// <summary>
    /// Returns true only when the button was pressed while this window is the last entry of the
    /// WindowManager list. With isExec false, the press is reported without closing the window.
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
