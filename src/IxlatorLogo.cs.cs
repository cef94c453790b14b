/*
 * Shows the logo as a frame animation, then loads the Title level. CommonAreaInitAwake sets the
 * frame rate and debug flag. CommonAreaInit sets up GUIHelper for 960x640 and starts the
 * animation. CommonAreaUpdate advances texIndex from the clock, and CommonAreaDraw draws
 * frames[texIndex] centred on the screen. CommonAreaRelease drops the text, frames and font
 * references.
 */
using UnityEngine;

public class IxlatorLogo : BaseScene
{
	#region Variables

	TextureText text;
	
	// 作ったタイトル、ロゴを画面に反映するために選択肢入れなきゃいけない　アトラス化したら必要ない。　
	public Font font;
	public GUITexture guiTexture;
    public Texture2D[] frames;
    public float framesPerSecond = 10f;
	
	bool isAnim = false;
	
	int texIndex = 0;
	
	#endregion

	#region Internal Functions

	protected override void CommonAreaInitAwake()
	{
		Application.targetFrameRate = 60;
		
		GlobalData.isDebug = Debug.isDebugBuild;
	}

	protected override void CommonAreaInit()
	{
		GUIHelper.Init(960f, 640f);
		GUIHelper.SetFont(font);
		
		isAnim = true;
		
		GlobalData.isPurchaseMode = false;
	}

	protected override void CommonAreaRelease()
	{
		if (text != null) 
		{
			text.Destroy();
			text = null;
		}
		
		guiTexture = null;
		frames = null;
		font = null;
	}
	
	protected override void CommonAreaUpdate()
	{
		// The frame number comes from elapsed time: at 10 frames per second, 7.3 seconds gives 73.
		// The modulo wraps it into the frames array.
		int index = (int)(Time.time * framesPerSecond);
		
		if(isAnim)
		{
			texIndex = index % frames.Length;
			
			if(texIndex == 73)
			{
				isAnim = false;
			}
		}
		
		// Once isAnim has frozen texIndex at 73, this check runs on every update until
		// TextRead.isSetAllData is true, so the Title level is never loaded before the text data
		// is set.
		if(texIndex == 73 && TextRead.isSetAllData)
		{
			ApplicationHelper.LoadLevel(Levels.Title);
		}
	}

	#endregion

	#region Abstract Functions

	protected override void CommonAreaDraw(Rect areaRect)
	{	
        // Centres the frame: x is half the screen width minus half the texture width, and y is
        // found the same way.
        GUI.DrawTexture(new Rect((Screen.width / 2) - frames[texIndex].width / 2,  (Screen.height / 2) - frames[texIndex].height / 2, frames[texIndex].width , frames[texIndex].height), frames[texIndex]);
	}

	protected override void PreWindowDraw(Rect areaRect)
	{

	}

	protected override void ForegroundScreenDraw()
	{

	}

	protected override void DrawTextField(Rect areaRect)
	{

	}
	
	protected override void OnScreenEffectFinish()
	{

	}

	protected override TextureManager.Mode GetTextureManagerMode()
	{
		return TextureManager.Mode.Logo;
	}

	#endregion
}
