/*
 * Drives a title-style start scene through BaseScene's hook methods. Its buttons start disabled in
 * CommonAreaInitAwake and are enabled once, in CommonAreaUpdate, after save data and text data
 * report ready. SettingButtonUpdate runs at init and on every update, setting each option button
 * pair from GlobalData.optionData. The Set* handlers write back to that same optionData and play a
 * sound. With GlobalData.isDebug set, a right fling toggles an IMGUI panel in CommonAreaDraw that
 * calls SaveAndLoad reset and set routines.
 */
using UnityEngine;

public class StartSceneScript : BaseScene
{
	/// <summary>
	/// Becomes true once the buttons have been enabled, so the enabling loop in CommonAreaUpdate
	/// runs at most once per scene.
	/// </summary>
	public bool	isDisp;
	public UIButton[]	buttons;
	public UIButton[]	helpButtons;
	public UIButton[]	muteButtons;
	public UIButton[]	vibrationButtons;
	public UIButton[]	modeButtons;
	public UISprite[]	adAreaSprits;

	bool	isTextFieldPushEnter;
	string	textFieldStr = string.Empty;

	/// <summary>
	/// Out targets for int.TryParse in the debug panel; they are only written by a parse and passed
	/// on after both parses succeed.
	/// </summary>
	int		duraId;
	int		duraNum;

	/// <summary>
	/// Hold the debug text field contents between frames, because GUI.TextField returns the edited
	/// string and it must be fed back on the next draw.
	/// </summary>
	string	strId = string.Empty;
	string	strNum = string.Empty;

	TextureText	txtLabel1;
	TextureText	txtLabel2;
	TextureText	txtField1;
	TextureText	txtField2;


	protected override void CommonAreaInitAwake()
	{
		isTextFieldPushEnter = false;
		textFieldStr = string.Empty;
		isDisp = false;

		// Buttons stay disabled until CommonAreaUpdate sees both SaveAndLoad.isStart and
		// TextRead.isSetAllData.
		if (buttons != null)
		{
			foreach (UIButton uiButton in buttons)
			{
				uiButton.isEnabled = false;
			}
		}
	}

	protected override void CommonAreaInit()
	{
		if (GlobalData.isDebug)
		{
			GlobalData.isDebugDisp = false;
		}

		txtLabel1 	= new TextureText("duraId", 24, Color.white);
		txtLabel2 	= new TextureText("duraNum", 24, Color.white);
		txtField1	= new TextureText(string.Empty, 24, Color.white);
		txtField2	= new TextureText(string.Empty, 24, Color.white);

		// Looping is switched off before the Opening BGM starts.
		SoundManager.Instance.SetBGMLoop(false);
		SoundManager.Instance.PlayBGM((int)Enums.SoundListBGM.Opening);

		// Sets the option buttons before the first update so they show the stored settings from
		// the start.
		SettingButtonUpdate();
	}

	protected override void CommonAreaRelease()
	{
		isDisp = false;
		buttons = null;
		helpButtons = null;
		muteButtons = null;
		vibrationButtons = null;
		modeButtons = null;
		adAreaSprits = null;	
	}

	protected override void CommonAreaUpdate()
	{
		//参照切れバグ対策
		if (SaveAndLoad.isStart && !isDisp && TextRead.isSetAllData && buttons != null)
		{
			foreach (UIButton uiButton in buttons)
			{
				uiButton.isEnabled = true;
			}

			isDisp = true;
		}

		SettingButtonUpdate();
	}

	protected override void CommonAreaDraw(Rect areaRect)
	{
		// Rows are stacked below adAreaSprits[0]'s local y scale, each Screen.height/15 tall with
		// integer division. For example, if Screen.height is 1200, rows are 80 high, and row k
		// sits at scale.y + 80k, for k from 1 to 8.
		if(GlobalData.isDebug && GlobalData.isDebugDisp)
		{
			//debug
			if (GUI.Button(new Rect(0,
			                        adAreaSprits[0].gameObject.transform.localScale.y + (Screen.height/15), 
			                        Screen.width / 3,
			                        Screen.height / 15), 	"AllDelete"))
			{
        		SaveAndLoad.AllDelete(Levels.Logo);
			}
			
			//debug
			if (GUI.Button(new Rect(0,
			                        adAreaSprits[0].gameObject.transform.localScale.y + (Screen.height/15 * 2), 
			                        Screen.width / 3,
			                        Screen.height / 15), 	"AllDuraReset"))
			{
				SaveAndLoad.AllDuraReset(Levels.Logo);
			}
			
			//debug
			if (GUI.Button(new Rect(	0,
			                        adAreaSprits[0].gameObject.transform.localScale.y + (Screen.height/15 * 3), 
			                        Screen.width / 3,
			                        Screen.height / 15), "AllDuraComplete"))
			{
				SaveAndLoad.AllDuraComlete(Levels.Logo);
			}

			//debug
			if (GUI.Button(new Rect(	0,
			                        adAreaSprits[0].gameObject.transform.localScale.y + (Screen.height/15 * 4), 
			                        Screen.width / 3,
			                        Screen.height / 15), "SelectDuraSetCount") && strId != string.Empty && strNum != string.Empty)
			{
				if (int.TryParse(strId, out duraId) && int.TryParse(strNum, out duraNum))
				{
					SaveAndLoad.SelectDuraSetCount(duraId, duraNum, Levels.Logo);
				}
			}

			//debug
			GUI.Label(	new Rect(	0,
			                      	adAreaSprits[0].gameObject.transform.localScale.y + (Screen.height/15 * 5), 
			                      	Screen.width / 3,
			                      	Screen.height / 15), "duraId");
			// Input is capped at 3 characters, so duraId and duraNum stay within -99 to 999.
			strId = GUI.TextField(new Rect(	0,
						                     	adAreaSprits[0].gameObject.transform.localScale.y + (Screen.height/15 * 6), 
						                      	Screen.width / 3,
						                      	Screen.height / 15), strId, 3);
			//debug
			GUI.Label(	new Rect(	0,
			                      	adAreaSprits[0].gameObject.transform.localScale.y + (Screen.height/15 * 7), 
			                      	Screen.width / 3,
			                      	Screen.height / 15), "duraNum");
			strNum = GUI.TextField(new Rect(	0,
							                      	adAreaSprits[0].gameObject.transform.localScale.y + (Screen.height/15 * 8), 
							                      	Screen.width / 3,
							                      	Screen.height / 15), strNum, 3);
		}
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
		return TextureManager.Mode.Title;
	}

	void SendScore()
	{
		// The score goes to the normal or the hard ranking depending on the current mode, and
		// totalScore is posted to the general ranking in both cases.
		if (!GlobalData.optionData.isHardMode)
			ScoreBoard.PostNormalRanking(GlobalData.normalModeTotalScore);
		else
			ScoreBoard.PostHardRanking(GlobalData.hardModeTotalScore);
		ScoreBoard.PostRanking(GlobalData.totalScore);
	}

	void ShowScore()
	{
		ScoreBoard.ShowRanking();
	}

	/// <summary>
	/// Each non-empty array is indexed at 0 and 1, so it must hold at least two buttons. In each
	/// pair, the button matching the current setting is disabled and tinted CeruleanBlue to mark
	/// the selection. The other button is enabled, with gray as its disabled color. For example,
	/// when isHelp is false, helpButtons[1] is disabled and blue, and helpButtons[0] is clickable.
	/// </summary>
	void SettingButtonUpdate()
	{

		//help
		if (helpButtons.Length > 0)
		{
			if (!GlobalData.optionData.isHelp)
			{
				helpButtons[1].disabledColor = Colors.CeruleanBlue;
				helpButtons[1].isEnabled = false;
			}
			else
			{
				helpButtons[1].disabledColor = Color.gray;
				helpButtons[1].isEnabled = true;
			}
			
			if (!GlobalData.optionData.isHelp)
			{
				helpButtons[0].disabledColor = Color.gray;
				helpButtons[0].isEnabled = true;
			}
			else
			{
				helpButtons[0].disabledColor = Colors.CeruleanBlue;
				helpButtons[0].isEnabled = false;
			}
		}
		
		//sound
		if (muteButtons.Length > 0)
		{
			if (!GlobalData.optionData.isMute)
			{
				muteButtons[1].disabledColor = Colors.CeruleanBlue;
				muteButtons[1].isEnabled = false;
			}
			else
			{
				muteButtons[1].disabledColor = Color.gray;
				muteButtons[1].isEnabled = true;
			}
			
			if (!GlobalData.optionData.isMute)
			{
				muteButtons[0].disabledColor = Color.gray;
				muteButtons[0].isEnabled = true;
			}
			else
			{
				muteButtons[0].disabledColor = Colors.CeruleanBlue;
				muteButtons[0].isEnabled = false;
			}
		}
		
		//vibration
		if (vibrationButtons.Length > 0)
		{
			if (!GlobalData.optionData.isVibration)
			{
				vibrationButtons[1].disabledColor = Colors.CeruleanBlue;
				vibrationButtons[1].isEnabled = false;
			}
			else
			{
				vibrationButtons[1].disabledColor = Color.gray;
				vibrationButtons[1].isEnabled = true;
			}
			
			if (!GlobalData.optionData.isVibration)
			{
				vibrationButtons[0].disabledColor = Color.gray;
				vibrationButtons[0].isEnabled = true;
			}
			else
			{
				vibrationButtons[0].disabledColor = Colors.CeruleanBlue;
				vibrationButtons[0].isEnabled = false;
			}
		}
		
		//mode
		if (modeButtons.Length > 0)
		{
			// The hard-mode button can only be chosen once duraKindCount reaches
			// Consts.KokkaiGizidouAreaUnlockCount. Below that it is disabled, and both its
			// disabled color and its child UILabel are set to gray.
			if (GlobalData.duraKindCount >= Consts.KokkaiGizidouAreaUnlockCount)
			{
				if (GlobalData.optionData.isHardMode)
				{
					modeButtons[1].disabledColor = Colors.CeruleanBlue;
					modeButtons[1].isEnabled = false;
				}
				else
				{
					modeButtons[1].disabledColor = Color.gray;
					modeButtons[1].isEnabled = true;
				}
			}
			else
			{
				modeButtons[1].disabledColor = Color.gray;
				modeButtons[1].isEnabled = false;
				modeButtons[1].GetComponentInChildren<UILabel>().color = Color.gray;
			}
			
			if (GlobalData.optionData.isHardMode)
			{
				modeButtons[0].disabledColor = Color.gray;
				modeButtons[0].isEnabled = true;
			}
			else
			{
				modeButtons[0].disabledColor = Colors.CeruleanBlue;
				modeButtons[0].isEnabled = false;
			}
		}

		// Each frame in which a right fling is detected flips the debug panel drawn by
		// CommonAreaDraw.
		if (GlobalData.isDebug && InputHelper.GetFlingDirc() == InputHelper.FlingDirc.Right)
		{
			GlobalData.isDebugDisp = !GlobalData.isDebugDisp;
		}
	}

	void ConfigPanelOpen()
	{
		// Kettei is played on open and on every option change, and Modoru on close.
		SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
	}
	
	void ConfigPanelClose()
	{
		SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Modoru);
	}
	
	/// <summary>
	/// Plays the same open and close sounds as the config panel.
	/// </summary>
	void ClosePanelOpen()
	{
		SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
	}
	
	void ClosePanelClose()
	{
		SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Modoru);
	}

	void SetHelpOn()
	{
		SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
		GlobalData.optionData.isHelp = true;
	}

	void SetHelpOff()
	{
		SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
		GlobalData.optionData.isHelp = false;
	}

	/// <summary>
	/// Here isMute is set to true while volume.Mute is cleared, and SetSoundOff does the reverse.
	/// So in this class a true isMute goes with audible sound, and SettingButtonUpdate disables
	/// muteButtons[0] in that state.
	/// </summary>
	void SetSoundOn()
	{
		SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
		GlobalData.optionData.isMute = true;
		SoundManager.Instance.volume.Mute = false;
	}
	
	void SetSoundOff()
	{
		SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
		GlobalData.optionData.isMute = false;
		SoundManager.Instance.volume.Mute= true;
	}

	/// <summary>
	/// Only the stored flag changes here, with no immediate effect beyond the sound and the button
	/// refresh on the next update.
	/// </summary>
	void SetVibrationOn()
	{
		SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
		GlobalData.optionData.isVibration = true;
	}
	
	void SetVibrationOff()
	{
		SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
		GlobalData.optionData.isVibration = false;
	}

	/// <summary>
	/// Switching modes decides which ranking SendScore posts to. SettingButtonUpdate still locks
	/// the hard button until the unlock count is met.
	/// </summary>
	void SetHardModeOn()
	{
		SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
		GlobalData.optionData.isHardMode = true;
	}
	
	void SetHardModeOff()
	{
		SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
		GlobalData.optionData.isHardMode = false;
	}

}
