/*
 * Shows four panels with the character sets built for the chosen location and moves to the Main
 * level once a panel is picked. Init attaches a CharaDataObjects to each of the scene objects
 * Area1 to Area4 and fills it from the matching GlobalData list. Panels that hold a rare character
 * get a tinted sprite whose alpha pulses on each update. A panel click records the frame and its
 * list in GlobalData, hides all panels and plays a rod clip; MoveMain loads Main when the clip
 * stops. In debug mode every panel's character names are drawn as text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AreaAction : BaseScene
{

    public GameObject[] obj;
	public GameObject rod;
    /// <summary>
    /// One entry per panel, true when that panel's set holds a character whose id is above
    /// Consts.NormalOssanIdMax.
    /// </summary>
    private bool[] isRareChara;
    public UISprite[] rareSprite;
    /// <summary>
    /// All rare sprites share one alpha value, which ramps between 0 and RareSpriteAlphaMax in the
    /// direction given by isAnimRareSpriteAlphaPlus.
    /// </summary>
    private bool isAnimRareSprite;
	private bool isAnimRareSpriteAlphaPlus = true;
	private float animRareSpriteAlpha;
	/// <summary>
	/// Tint per panel; it stays white for panels without a rare character.
	/// </summary>
	private Color[] RareSpriteColor;
    private Enums.CharaRarity[] charaMaxRare;

    private const int AreaPanelNum = 4;

    private const float RareSpriteAlphaMax = 0.25f;

	/// <summary>
	/// Debug-only name labels, one array per panel; they are created in CommonAreaInit and
	/// destroyed in CommonAreaRelease only when GlobalData.isDebug is set, so that flag must hold
	/// the same value at both calls.
	/// </summary>
	private TextureText[] text1;
	private TextureText[] text2;
	private TextureText[] text3;
	private TextureText[] text4;

	/// <summary>
	/// False while CommonAreaInit runs and true once all four panels have their data.
	/// </summary>
	public static bool isSetData = false;

	protected override void CommonAreaInitAwake() {}

	protected override void CommonAreaInit()
	{
        // Every rare sprite starts fully transparent, so nothing shows before the pulse begins.
        for (int i = 0; i < rareSprite.Length; i++)
        {
            rareSprite[i].color = ColorHelper.ColorByAlpha(Color.white, 0.0f);
        }

		isSetData = false;
        // The arrays are sized to AreaPanelNum, so rareSprite needs at least four entries for the
        // indexing below.
        isRareChara = new bool[AreaPanelNum];
		RareSpriteColor = new Color[AreaPanelNum];
		charaMaxRare = new Enums.CharaRarity[AreaPanelNum];

		for (int i = 0; i < RareSpriteColor.Length; i++)
		{
			RareSpriteColor[i] = Color.white;
		}

		#region get chara datas

        // Each block needs a scene object with exactly this name; GameObject.Find returns null
        // otherwise, and the AddComponent call would then fail.
        var setEntity01 = GameObject.Find("Area1");
        var obj01 = setEntity01.AddComponent<CharaDataObjects>();
        obj01.SetCharaDatas(Enums.LotteryFrame.LotteryFrame1);
        isRareChara[0] = obj01.IsRareChara();
        charaMaxRare[0] = obj01.CharaMaxRarity();
        if (isRareChara[0])
        {
            rareSprite[0].gameObject.SetActive(true);
            // The tint comes from the highest rarity in the set; for example, an SSRare maximum
            // gives orange.
            RareSpriteColor[0] = obj01.CharaRarityColor(charaMaxRare[0]);
        }

        var setEntity02 = GameObject.Find("Area2");
        var obj02 = setEntity02.AddComponent<CharaDataObjects>();
        obj02.SetCharaDatas(Enums.LotteryFrame.LotteryFrame2);
        isRareChara[1] = obj02.IsRareChara();
        charaMaxRare[1] = obj02.CharaMaxRarity();
        if (isRareChara[1])
        {
            rareSprite[1].gameObject.SetActive(true);
            RareSpriteColor[1] = obj02.CharaRarityColor(charaMaxRare[1]);
        }

        var setEntity03 = GameObject.Find("Area3");
        var obj03 = setEntity03.AddComponent<CharaDataObjects>();
        obj03.SetCharaDatas(Enums.LotteryFrame.LotteryFrame3);
        isRareChara[2] = obj03.IsRareChara();
        charaMaxRare[2] = obj03.CharaMaxRarity();
        if (isRareChara[2])
        {
            rareSprite[2].gameObject.SetActive(true);
            RareSpriteColor[2] = obj03.CharaRarityColor(charaMaxRare[2]);
        }

        var setEntity04 = GameObject.Find("Area4");
        var obj04 = setEntity04.AddComponent<CharaDataObjects>();
        obj04.SetCharaDatas(Enums.LotteryFrame.LotteryFrame4);
        isRareChara[3] = obj04.IsRareChara();
        charaMaxRare[3] = obj04.CharaMaxRarity();
        if (isRareChara[3])
        {
            rareSprite[3].gameObject.SetActive(true);
            RareSpriteColor[3] = obj04.CharaRarityColor(charaMaxRare[3]);
        }
        #endregion

        // The pulse starts at alpha 0 and rising if at least one panel is rare; if none is, no
        // sprite is recoloured after init.
        isAnimRareSprite = false;
        for (int i = 0; i < isRareChara.Length; i++)
        {
            if (isRareChara[i])
            {
                animRareSpriteAlpha = 0.0f;
                isAnimRareSprite = true;
				isAnimRareSpriteAlphaPlus = true;
                break;
            }
        }

		isSetData = true;

		if (GlobalData.isDebug)
		{
			// The label count follows charaDatas while the names come from charas; SetCharaDatas
			// fills both to the same length.
			text1 = new TextureText[obj01.charaDatas.Count];
			for (int i = 0; i < text1.Length; i++)
			{
				text1[i] = new TextureText(obj01.charas[i].name, 25, Color.black);
			}

			text2 = new TextureText[obj02.charaDatas.Count];
			for (int i = 0; i < text2.Length; i++)
			{
				text2[i] = new TextureText(obj02.charas[i].name, 25, Color.black);
			}

			text3 = new TextureText[obj03.charaDatas.Count];
			for (int i = 0; i < text3.Length; i++)
			{
				text3[i] = new TextureText(obj03.charas[i].name, 25, Color.black);
			}

			text4 = new TextureText[obj04.charaDatas.Count];
			for (int i = 0; i < text4.Length; i++)
			{
				text4[i] = new TextureText(obj04.charas[i].name, 25, Color.black);
			}
		}
	}	
	
	protected override void CommonAreaRelease()
	{
		obj = null;
		rod = null;

		if (GlobalData.isDebug)
		{
			for (int i = 0; i < text1.Length; i++)
			{
				text1[i].Destroy();
				text1[i] = null;
			}
			text1 = null;

			for (int i = 0; i < text2.Length; i++)
			{
				text2[i].Destroy();
				text2[i] = null;
			}
			text2 = null;

			for (int i = 0; i < text3.Length; i++)
			{
				text3[i].Destroy();
				text3[i] = null;
			}
			text3 = null;

			for (int i = 0; i < text4.Length; i++)
			{
				text4[i].Destroy();
				text4[i] = null;
			}
			text4 = null;
		}
	}	
	
	protected override void CommonAreaUpdate()
	{
        if (isAnimRareSprite)
        {
            // Ping-pong: clamp and flip direction at either bound, then step 0.5 per second. Alpha
            // therefore climbs from 0 to 0.25 in about half a second and falls back in the same
            // time, a cycle of roughly one second.
            if (animRareSpriteAlpha >= RareSpriteAlphaMax && isAnimRareSpriteAlphaPlus)
            {
                animRareSpriteAlpha = RareSpriteAlphaMax;
                isAnimRareSpriteAlphaPlus = false;
            }
            if (animRareSpriteAlpha <= 0.0f && !isAnimRareSpriteAlphaPlus)
            {
                animRareSpriteAlpha = 0.0f;
                isAnimRareSpriteAlphaPlus = true;
            }

            if (animRareSpriteAlpha <= RareSpriteAlphaMax && isAnimRareSpriteAlphaPlus)
            {
                animRareSpriteAlpha += Time.deltaTime * 0.5f;
            }
            if (animRareSpriteAlpha >= 0.0f && !isAnimRareSpriteAlphaPlus)
            {
                animRareSpriteAlpha -= Time.deltaTime * 0.5f;
            }

            // Every sprite gets the same alpha, but non-rare panels keep the white tint and their
            // sprite objects were not activated in init.
            for (int i = 0; i < rareSprite.Length; i++)
            {
                rareSprite[i].color = ColorHelper.ColorByAlpha(RareSpriteColor[i], animRareSpriteAlpha);
            }
        }
	}
	
	protected override void CommonAreaDraw(Rect areaRect)
	{
		if (GlobalData.isDebug)
		{
			// Names are laid out in four blocks: x is 10 or 400, y starts at 10 or 460, and rows
			// are 35 pixels apart. For example, the third name of panel 4 is drawn at (400, 530).
			for (int i = 0; i < text1.Length; i++)
			{
				text1[i].Draw(10.0f, (10 + (35 * i)));
			}
			for (int i = 0; i < text2.Length; i++)
			{
				text2[i].Draw(400.0f, (10 + (35 * i)));
			}
			for (int i = 0; i < text3.Length; i++)
			{
				text3[i].Draw(10.0f, (460 + (35 * i)));
			}
			for (int i = 0; i < text4.Length; i++)
			{
				text4[i].Draw(400.0f, (460 + (35 * i)));
			}
		}
	}
	
	protected override void PreWindowDraw(Rect areaRect) {}
	
	protected override void ForegroundScreenDraw() {}

    protected override void DrawTextField(Rect areaRect) { }

    protected override void OnScreenEffectFinish() { }
	
	protected override TextureManager.Mode GetTextureManagerMode()
	{
		return TextureManager.Mode.AreaAction;
	}

	/// <summary>
	/// Hides every panel object so no second panel can be picked during the transition.
	/// </summary>
	private void SetDisablePanels()
	{
		foreach(var panel in obj)
		{
			panel.SetActive(false);
		}
	}

    private void OnClickPanel1()
    {
        // The four click handlers differ only in frame, character list and rod clip. Each records
        // the choice in GlobalData before the scene changes.
        SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Cast);
		SetDisablePanels();
        GlobalData.selectLotteryFrame = Enums.LotteryFrame.LotteryFrame1;
        GlobalData.selectCharaDatas = GlobalData.selectStageCharacters1;
        rod.animation.Play("up_left_through");
		StartCoroutine("MoveMain");
    }

    private void OnClickPanel2()
    {
        SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Cast);
		SetDisablePanels();
        GlobalData.selectLotteryFrame = Enums.LotteryFrame.LotteryFrame2;
        GlobalData.selectCharaDatas = GlobalData.selectStageCharacters2;
        rod.animation.Play("up_right_through");
		StartCoroutine("MoveMain");
    }

    private void OnClickPanel3()
    {
        SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Cast);
		SetDisablePanels();
        GlobalData.selectLotteryFrame = Enums.LotteryFrame.LotteryFrame3;
        GlobalData.selectCharaDatas = GlobalData.selectStageCharacters3;
        rod.animation.Play("under_left_through");
		StartCoroutine("MoveMain");
    }

    private void OnClickPanel4()
    {
        SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Cast);
		SetDisablePanels();
        GlobalData.selectLotteryFrame = Enums.LotteryFrame.LotteryFrame4;
        GlobalData.selectCharaDatas = GlobalData.selectStageCharacters4;
        rod.animation.Play("under_right_through");
		StartCoroutine("MoveMain");
    }

	private IEnumerator MoveMain()
	{
		// Polls every 0.1 seconds until the rod clip finishes, so the level changes only after the
		// cast animation.
		while (rod.animation.isPlaying == true)
		{
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds(0);
		ApplicationHelper.LoadLevel(Levels.Main);
	}
}
