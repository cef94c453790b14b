/*
 * Shows a popup with a message and Yes and No buttons, and passes the choice to a callback after
 * the close animation. CreateWindow centres the window and builds it, using black as the default
 * message color. WindowManager drives the animation and calls Draw. When a button is pressed while
 * this window is focused, it stores its result and calls Close. WindowManager then calls
 * OnCloseFinish, which releases the message texture and invokes the callback.
 */
using UnityEngine;

public class YesNoWindow : Window
{
    public delegate void OnCloseFinishHandler(Result result);

    TextureText ttComment;

    public enum Result
    {
        Null,
        Yes,
        No,
    }

    /// <summary>
    /// Stays Null if the window closes without either button, for example through
    /// WindowManager.CloseAllWindowFast.
    /// </summary>
    Result result;
    OnCloseFinishHandler onCloseFinish;

    public YesNoWindow(Rect rectOpen, Rect rectClose, Texture2D texWin, string title, string message, Color color, OnCloseFinishHandler onCloseFinish)
        : base(rectOpen, rectClose, texWin, title)
    {
        EnableDarkScreen(Consts.CommonDarkScreenColor);
        ttComment = new TextureText(message, Consts.WindowMessageFontSize, color);
        // The message wraps to the open width less 70 pixels.
        ttComment.SetAreaSize(new Vector2(rectOpen.width - 70f, Screen.height));
        ttComment.Apply();

        this.onCloseFinish = onCloseFinish;
    }


    public static Window CreateWindow(string title, string message, Color color, OnCloseFinishHandler onCloseFinish)
    {
        // The window and close rects are centred as in the other popups, and the close rect is a
        // 10 by 10 square at the centre of the window area.
        Texture2D texWin = CommonTextureManager.texPopupWin001;
        float winWidth = TextureHelper.GetTextureWidth(texWin);
        float winHeight = TextureHelper.GetTextureHeight(texWin);
        Rect screenRect = GlobalData.GetWindowAreaRect();
        Rect rectOpen = new Rect(screenRect.x + (screenRect.width - winWidth) / 2, screenRect.y + (screenRect.height - winHeight) / 2, winWidth, winHeight);
        Rect rectClose = new Rect(screenRect.x + (screenRect.width - 10) / 2, screenRect.y + (screenRect.height - 10) / 2, 10, 10);

        YesNoWindow window = new YesNoWindow(rectOpen, rectClose, texWin, title, message, color, onCloseFinish);
        return window;
    }

    public static Window CreateWindow(string title, string message, OnCloseFinishHandler onCloseFinish)
    {
        return CreateWindow(title, message, Color.black, onCloseFinish);
    }

    public override void OnCloseFinish()
    {
        base.OnCloseFinish();

        if (this.ttComment != null)
        {
            this.ttComment.Destroy();
            this.ttComment = null;
        }

        // The callback runs after the message texture is released, so it receives only the result.
        if (onCloseFinish != null)
        {
            onCloseFinish(result);
        }
    }

    public override void Update()
    {
        base.Update();
    }

    public override void Draw()
    {
        base.Draw();

        // Buttons and message appear only when the window is fully open, when rectNow equals
        // rectOpen. Placing the buttons from rectNow therefore lands them on the open frame.
        if (this.isOpen && this.isOpenCloseFinish)
        {
            ButtonYesButton();
            ButtonNoButton();

            float commentPosX = 0;
            float commentPosY = 0;
            commentPosX = this.rectNow.x + Consts.WindowMessageX;
            commentPosY = this.rectNow.y + Consts.WindowMessageY;
            this.ttComment.Draw(commentPosX, commentPosY, TextureText.TextAlign.Default);
        }
    }

    public Rect GetRectYesButton()
    {
        Texture2D texBtn = CommonTextureManager.texBtnYes;
        float btnWidth = TextureHelper.GetTextureWidth(texBtn);
        float btnHeight = TextureHelper.GetTextureHeight(texBtn);

        float x = 0f;
        float y = 0f;

        // Yes takes the bottom-left slot, and No takes the bottom-right slot of the same frame.
        x = CommonGUI.PosXBtnLeft(this.rectNow, texBtn);
        y = CommonGUI.PosYBtnBottom(this.rectNow, texBtn);

        return new Rect(x, y, btnWidth, btnHeight);
    }

    /// <summary>
    /// Returns true when the press was accepted.
    /// </summary>
    public bool ButtonYesButton()
    {
        bool isPush = false;

        Texture2D texBtn = CommonTextureManager.texBtnYes;
        Texture2D texBtnOn = CommonTextureManager.texBtn_btn_efect_comm_00;
        Texture2D texBtnOut = CommonTextureManager.texBtn_btn_efect_comm_01;

        if (CommonGUI.Button(GetRectYesButton(), texBtn, texBtnOn, texBtnOut, false, true, SE.ID.MenuOK))
        {
            // Only the last window in the WindowManager list reacts, so a press on a covered
            // window is ignored.
            if (WindowManager.IsFocus(this))
            {
                result = Result.Yes;
                Close(Consts.CommonWindowOpenCloseTime);
                isPush = true;
            }
        }

        return isPush;
    }

    public Rect GetRectNoButton()
    {
        Texture2D texBtn = CommonTextureManager.texBtnNo;
        float btnWidth = TextureHelper.GetTextureWidth(texBtn);
        float btnHeight = TextureHelper.GetTextureHeight(texBtn);

        float x = 0f;
        float y = 0f;

        x = CommonGUI.PosXBtnRight(this.rectNow, texBtn);
        y = CommonGUI.PosYBtnBottom(this.rectNow, texBtn);

        return new Rect(x, y, btnWidth, btnHeight);
    }

    public bool ButtonNoButton()
    {
        bool isPush = false;

        Texture2D texBtn = CommonTextureManager.texBtnNo;
        Texture2D texBtnOn = CommonTextureManager.texBtn_btn_efect_comm_00;
        Texture2D texBtnOut = CommonTextureManager.texBtn_btn_efect_comm_01;

        // No plays the cancel sound and stores Result.No. Otherwise it works like the Yes button.
        if (CommonGUI.Button(GetRectNoButton(), texBtn, texBtnOn, texBtnOut, false, true, SE.ID.MenuCancel))
        {
            if (WindowManager.IsFocus(this))
            {
                result = Result.No;
                Close(Consts.CommonWindowOpenCloseTime);
                isPush = true;
            }
        }

        return isPush;
    }
}
