/*
 * Location select scene: it enables up to four location buttons according to
 * GlobalData.duraKindCount and shows remaining life as sprites with a refill countdown. The first
 * area is always open, and each later one opens when the count reaches its Consts threshold. The
 * first time an area opens, an announcement plays while all buttons stay disabled; the third area
 * queues a second announcement. Each Select handler asks LifeCheck first, which opens a window
 * instead at zero life. MoveAreaAction then calls SetChara, charges a life through LifeDamage,
 * plays the player move animation and loads AreaAction.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AreaSelect : BaseScene
{
	public GameObject[] staminaSprite;
	public UIButton[] buttons;
	public GameObject obj;
	public GameObject kakinWindow;
	public GameObject kaihukuWindow;
	public UIPanel kakinMenuA;
	private float sat = 1f;
	private float val = 1f;
	private float hue;
	/// <summary>
	/// Life value last reflected in staminaSprite; CommonAreaUpdate compares against it so it shows
	/// or hides only the sprites that changed.
	/// </summary>
	private int oldLife;
    /// <summary>
    /// Pulsing alpha for the two life-zero labels, kept between life0SpriteAlphaMin and
    /// life0SpriteAlphaMax.
    /// </summary>
    private float alpha = 1.0f;
    private const float ColorHueSpeed = 360.0f;
	private bool isLife0SpriteAlphaPlus = true;
	private const float life0SpriteAlphaMin = 0.75f;
	private const float life0SpriteAlphaMax = 1.00f;
	private const float life0SpriteAlphaChangeSpeed = 0.75f;

	/// <summary>
	/// lockObject[k] covers button k+1, so an inactive lock means that button may be enabled.
	/// </summary>
	public GameObject[] lockObject;

	/// <summary>
	/// Indexed like lockObject: entry 0 belongs to the second area.
	/// </summary>
	public UILabel[] unLockRestCountLabel;
	public UILabel[] unLockBaseCountLabel;
	public UILabel restLifeTimeLabel;
	public UILabel totalScore;

	public GameObject openCommnetObject;
	public UILabel openCommnetLabel;
	public UILabel life0WindowLabelBase;
	public UILabel life0WindowLabel1;
	public UILabel life0WindowLabel2;

	/// <summary>
	/// isOpenAnim keeps the buttons disabled while an unlock announcement plays; isHardOpen queues
	/// one extra announcement after the third area opens for the first time.
	/// </summary>
	private bool isOpenAnim;
	private bool isKakinMenuOpen;
	private bool isKakinMenuLife0Label;
	private bool isHardOpen;

	/// <summary>
	/// Static flags for the picked location; they are cleared on every scene init and set by the
	/// matching Select handler.
	/// </summary>
	public static bool nShinbashi = false;

	public static bool nKaigishitu;

	public static bool nKabunushi;

	public static bool nKokkai;

    /// <summary>
    /// Set by SetChara once all four panel lists are built; MoveAreaAction waits on it.
    /// </summary>
    public static bool isCharaSet;

	protected override void CommonAreaInitAwake() {}

	protected override void CommonAreaInit()
	{
		if (GlobalData.isDebug)
		{
			GlobalData.isDebugDisp = false;
		}
		SoundManager.Instance.PlayBGM((int)Enums.SoundListBGM.RockAccostic);

        nShinbashi = false;

		nKaigishitu = false;

		nKabunushi = false;

		nKokkai = false;

        isCharaSet = false;

		isOpenAnim = false;
		isHardOpen = false;

		isKakinMenuOpen = false;
		isKakinMenuLife0Label = false;
		// The label pulse and the three labels stay off unless GlobalData.isTwitterPush is false.
		isLife0SpriteAlphaPlus = false;

		life0WindowLabelBase.gameObject.SetActive(false);
		life0WindowLabel1.gameObject.SetActive(false);
		life0WindowLabel2.gameObject.SetActive(false);

		if (GlobalData.isTwitterPush == false)
		{
			isKakinMenuLife0Label = true;
			isLife0SpriteAlphaPlus = true;
			life0WindowLabelBase.gameObject.SetActive(true);
			life0WindowLabel1.gameObject.SetActive(true);
			life0WindowLabel2.gameObject.SetActive(true);
		}

		// Disable all buttons and show all locks, then open the first area unconditionally and
		// unlock the rest by count.
		for(int i = 0;i<buttons.Length;i++)
		{
			buttons[i].isEnabled = false;
		}

		for(int i = 0;i<lockObject.Length;i++)
		{
			lockObject[i].SetActive(true);
		}

		buttons[0].isEnabled = true;
		GlobalData.islocationId1Open = true;

		//「会議室」
		if (GlobalData.duraKindCount >= Consts.KaigishituAreaUnlockCount)
		{
			// Only the first time the area is reached is it marked open and the announcement
			// played; later visits just unlock the button. If several areas unlock at once, the
			// label keeps the text set last.
			if (GlobalData.islocationId2Open == false)
			{
				GlobalData.islocationId2Open = true;

				openCommnetLabel.text = "「会議室」\n\nが開放されました";
				openCommnetObject.animation.Play();

				isOpenAnim = true;
			}

			lockObject[0].SetActive(false);
			buttons[1].isEnabled = true;
		}
		else
		{
			// Below the threshold the open flag is reset and the lock shows progress. For example,
			// with a count of 3 and a threshold of 5 the two labels read 3 and /5.
			GlobalData.islocationId2Open = false;

			unLockRestCountLabel[0].text = GlobalData.duraKindCount.ToString();
			unLockBaseCountLabel[0].text = "/" + Consts.KaigishituAreaUnlockCount;
		}

		//「株主総会」
		if (GlobalData.duraKindCount >= Consts.KabunushiSoukaiAreaUnlockCount)
		{
			if (GlobalData.islocationId3Open == false)
			{
				GlobalData.islocationId3Open = true;

				openCommnetLabel.text = "「株主総会」\n\nが開放されました";
				openCommnetObject.animation.Play();

				isOpenAnim = true;
			}

			lockObject[1].SetActive(false);
			buttons[2].isEnabled = true;
		}
		else
		{
			GlobalData.islocationId3Open = false;

			unLockRestCountLabel[1].text = GlobalData.duraKindCount.ToString();
			unLockBaseCountLabel[1].text = "/" + Consts.KabunushiSoukaiAreaUnlockCount;
		}

		//「国会議事堂」
		if (GlobalData.duraKindCount >= Consts.KokkaiGizidouAreaUnlockCount)
		{
			if (GlobalData.islocationId4Open == false)
			{
				GlobalData.islocationId4Open = true;

				openCommnetLabel.text = "「国会議事堂」\n\nが開放されました";
				openCommnetObject.animation.Play();

				isOpenAnim = true;
				// Marks the extra announcement that follows this one.
				isHardOpen = true;
			}

			lockObject[2].SetActive(false);
			buttons[3].isEnabled = true;
		}
		else
		{
			GlobalData.islocationId4Open = false;

			unLockRestCountLabel[2].text = GlobalData.duraKindCount.ToString();
			unLockBaseCountLabel[2].text = "/" + Consts.KokkaiGizidouAreaUnlockCount;
		}

		// Hides the first ten sprites, then shows one per life, so the array must hold at least
		// ten entries and at least LifeCount.life of them.
		if (staminaSprite.Length > 0)
		{
			for (int i = 0; i < 10; i++)
			{
				staminaSprite[i].SetActive(false);
			}

			for (int i = 0; i < LifeCount.life; i++)
			{
				staminaSprite[i].SetActive(true);
			}
		}

		oldLife = LifeCount.life;

		// This text is replaced by the first CommonAreaUpdate, which rewrites the label every
		// frame.
		restLifeTimeLabel.text = string.Format("次の回復まで：{0}：{1}", LifeTime.sabunTime - LifeTime.sabunTime % 60.0f, LifeTime.sabunTime % 60.0f);

		totalScore.text = GlobalData.totalScore.ToString() + " P";
	}	
	
	protected override void CommonAreaRelease()
	{
		staminaSprite = null;
		buttons = null;
		obj = null;
		kakinWindow = null;
		kaihukuWindow = null;
		kakinMenuA = null;
		restLifeTimeLabel = null;
	}

	protected override void CommonAreaUpdate()
	{
        // Sprites change only when life changed. On a gain every sprite up to the new life is
        // shown; on a loss the top ones are hidden. For example, going from 5 to 3 gives a count
        // of 2, so indices 4 and 3 are switched off.
        if (oldLife != LifeCount.life)
        {
            if (oldLife < LifeCount.life)
            {
                for (int i = 0; i < LifeCount.life; i++)
				{
					staminaSprite[i].SetActive(true);
				}
            }
            else
            {
                int count = oldLife - LifeCount.life;

                for (int i = oldLife - 1; i >= oldLife - count; i--)
                {
					staminaSprite[i].SetActive(false);
                }
            }

			oldLife = LifeCount.life;
        }

		// t is 900 minus LifeTime.sabunTime, printed as zero-padded minutes and seconds. For
		// example, a sabunTime of 125 gives t = 775, shown as 12:55.
		float t = 900.0f - LifeTime.sabunTime;
		restLifeTimeLabel.text = string.Format("次の回復まで {0}:{1}", ((int)t / 60).ToString().PadLeft(2, '0'), ((int)t % 60).ToString().PadLeft(2, '0'));

		// While the announcement plays all buttons stay disabled. Once it ends, buttons are
		// re-enabled by lock state unless a hard-mode announcement is still queued.
		if (isOpenAnim)
		{
			if (openCommnetObject.animation.isPlaying)
			{
				for (int i = 0;i<buttons.Length;i++)
				{
					buttons[i].isEnabled = false;
				}
			}
			else
			{
				if (isHardOpen == false)
				{
					isOpenAnim = false;

					for (int i = 0;i<buttons.Length;i++)
					{
						// Button 0 is always enabled; button i follows lockObject[i - 1].
						buttons[i].isEnabled = (i == 0 || !lockObject[i - 1].activeSelf);
					}
				}
			}
		}

		// Starts the queued announcement only after the first one finishes. isOpenAnim is still
		// true, so the buttons stay disabled until this one ends too.
		if (isHardOpen && !(openCommnetObject.animation.isPlaying))
		{
			isHardOpen = false;

			openCommnetLabel.text = "「ハードモード」\n\nが開放されました";
			openCommnetObject.animation.Play();
		}

		// Pulses between 0.75 and 1.0 at 0.75 per second, about a third of a second each way, only
		// while the kakin window is open.
		if (isKakinMenuOpen)
		{
			if (alpha >= life0SpriteAlphaMax && isLife0SpriteAlphaPlus)
			{
                alpha = life0SpriteAlphaMax;
				isLife0SpriteAlphaPlus = false;
			}
            if (alpha <= life0SpriteAlphaMin && !isLife0SpriteAlphaPlus)
			{
                alpha = life0SpriteAlphaMin;
				isLife0SpriteAlphaPlus = true;
			}
            if (alpha <= life0SpriteAlphaMax && isLife0SpriteAlphaPlus)
			{
                alpha += Time.deltaTime * life0SpriteAlphaChangeSpeed;
			}
            if (alpha >= life0SpriteAlphaMin && !isLife0SpriteAlphaPlus)
			{
                alpha -= Time.deltaTime * life0SpriteAlphaChangeSpeed;
			}

			life0WindowLabel1.color = ColorHelper.ColorByAlpha(Color.green, alpha);
			life0WindowLabel2.color = ColorHelper.ColorByAlpha(Color.green, alpha);
		}

		if (GlobalData.isDebug)
		{
			// Debug: a right fling toggles the debug buttons drawn in CommonAreaDraw.
			if (InputHelper.GetFlingDirc() == InputHelper.FlingDirc.Right)
			{
				GlobalData.isDebugDisp = !GlobalData.isDebugDisp;
			}
		}
	}
	
	protected override void CommonAreaDraw(Rect areaRect)
	{
		if (GlobalData.isDebug && GlobalData.isDebugDisp)
		{
			// Debug buttons sit below a 60 pixel offset; each is a fifteenth of the screen high
			// and a third of it wide.
			if (GUI.Button(new Rect(0, (60 + Screen.height/15), Screen.width/3, Screen.height/15), "LifeMinus"))
			{
				if (LifeCount.life > 0)
				{	
					LifeCount.life--;
				}
			}
			if (GUI.Button(new Rect(0, (60 + (Screen.height/15)*2), Screen.width/3, Screen.height/15), "LifeMax"))
			{
					LifeCount.life = LifeCount.maxLife;
			}
		}
	}
	
	protected override void PreWindowDraw(Rect areaRect) {}
	
	protected override void ForegroundScreenDraw() {}

    protected override void DrawTextField(Rect areaRect) { }

    protected override void OnScreenEffectFinish() { }
	
	protected override TextureManager.Mode GetTextureManagerMode()
	{
		return TextureManager.Mode.AreaSelect;
	}

	/// <summary>
	/// Rebuilds all four panels' lists. It clears the GlobalData lists and asks AreaChara for each
	/// frame's candidates at GlobalData.selectLocation. Then, for rarity positions 1 and 2, it
	/// filters the candidates through SetRarePosCharaList and passes the result to
	/// AreaChara.SetSelectStageCharacters.
	/// </summary>
	public static void SetChara(Enums.Location eLocation)
	{
		List<CharaData> imageList = new List<CharaData>();

		GlobalData.selectStageCharacters1.Clear();
		GlobalData.selectStageCharacters2.Clear();
		GlobalData.selectStageCharacters3.Clear();
		GlobalData.selectStageCharacters4.Clear();

		GlobalData.selectStageCharactersList1.Clear();
		GlobalData.selectStageCharactersList2.Clear();
		GlobalData.selectStageCharactersList3.Clear();
		GlobalData.selectStageCharactersList4.Clear();

		AreaChara.SetSelectStageCharacterList(Enums.LotteryFrame.LotteryFrame1, GlobalData.selectLocation, ref GlobalData.selectStageCharactersList1);
		AreaChara.SetSelectStageCharacterList(Enums.LotteryFrame.LotteryFrame2, GlobalData.selectLocation, ref GlobalData.selectStageCharactersList2);
		AreaChara.SetSelectStageCharacterList(Enums.LotteryFrame.LotteryFrame3, GlobalData.selectLocation, ref GlobalData.selectStageCharactersList3);
		AreaChara.SetSelectStageCharacterList(Enums.LotteryFrame.LotteryFrame4, GlobalData.selectLocation, ref GlobalData.selectStageCharactersList4);

		DebugUtils.Log("キャラデータセット完了");

		SetRarePosCharaList(GlobalData.selectLocation, 1, GlobalData.selectStageCharactersList1, ref imageList);
		AreaChara.SetSelectStageCharacters(Enums.LotteryFrame.LotteryFrame1, 1, imageList, ref GlobalData.selectStageCharacters1);

		SetRarePosCharaList(GlobalData.selectLocation, 2, GlobalData.selectStageCharactersList1, ref imageList);
		AreaChara.SetSelectStageCharacters(Enums.LotteryFrame.LotteryFrame1, 2, imageList, ref GlobalData.selectStageCharacters1);

		// imageList is cleared between frames so each panel starts from an empty selection.
		imageList.Clear();

		SetRarePosCharaList(GlobalData.selectLocation, 1, GlobalData.selectStageCharactersList2, ref imageList);
		AreaChara.SetSelectStageCharacters(Enums.LotteryFrame.LotteryFrame2, 1, imageList, ref GlobalData.selectStageCharacters2);

		SetRarePosCharaList(GlobalData.selectLocation, 2, GlobalData.selectStageCharactersList2, ref imageList);
		AreaChara.SetSelectStageCharacters(Enums.LotteryFrame.LotteryFrame2, 2, imageList, ref GlobalData.selectStageCharacters2);

		imageList.Clear();

		SetRarePosCharaList(GlobalData.selectLocation, 1, GlobalData.selectStageCharactersList3, ref imageList);
		AreaChara.SetSelectStageCharacters(Enums.LotteryFrame.LotteryFrame3, 1, imageList, ref GlobalData.selectStageCharacters3);

		SetRarePosCharaList(GlobalData.selectLocation, 2, GlobalData.selectStageCharactersList3, ref imageList);
		AreaChara.SetSelectStageCharacters(Enums.LotteryFrame.LotteryFrame3, 2, imageList, ref GlobalData.selectStageCharacters3);

		imageList.Clear();

		SetRarePosCharaList(GlobalData.selectLocation, 1, GlobalData.selectStageCharactersList4, ref imageList);
		AreaChara.SetSelectStageCharacters(Enums.LotteryFrame.LotteryFrame4, 1, imageList, ref GlobalData.selectStageCharacters4);

		SetRarePosCharaList(GlobalData.selectLocation, 2, GlobalData.selectStageCharactersList4, ref imageList);
		AreaChara.SetSelectStageCharacters(Enums.LotteryFrame.LotteryFrame4, 2, imageList, ref GlobalData.selectStageCharacters4);

		imageList.Clear();
		imageList = null;

        isCharaSet = true;
	}

	/// <summary>
	/// Appends to list every candidate in lists that belongs in the given rarity slot, skipping ids
	/// already in list. Ids in the normal range qualify for every location and slot. Other ids
	/// qualify only with a locationAppearance entry that matches both location and rarePos.
	/// </summary>
	public static void SetRarePosCharaList(Enums.Location location, int rarePos, List<CharaData> lists, ref List<CharaData> list)
	{
		bool flag = true;

		foreach (var item in lists)
		{
			flag = true;

			//id 1～3
			if (item.id >= Consts.NormalOssanIdMin && item.id <= Consts.NormalOssanIdMax)
			{
				// Linear duplicate check by id; flag is reset for each item.
				foreach (var selectItem in list)
				{
					if (item.id == selectItem.id)
					{
						flag = false;
						break;
					}
				}

				if (flag)
				{
					list.Add(item);
				}
			}

			//id 1～3以外
			if (item.locationAppearance.Count > 0)
			{
				foreach (var loc in item.locationAppearance)
				{
					if (location == loc.locationId && loc.rarityPos == rarePos)
					{

						foreach (var selectItem in list)
						{
							if (item.id == selectItem.id)
							{
								flag = false;
								break;
							}
						}

						if (flag)
						{
							list.Add(item);
						}

						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Charges one life for the trip. At zero it opens the kakin window when there are no
	/// kaihukuyaku and the kaihuku window otherwise, leaving life unchanged.
	/// </summary>
	private void LifeDamage()
	{
		if (LifeCount.life == 0)
		{//life 0
			if (ItemCount.kaihukuyaku == 0)
			{
				kakinWindow.animation.Play("kakinmenu");
				isKakinMenuOpen = true;

				return;
			}
			else
			{
				if (ItemCount.kaihukuyaku > 0)
				{
					kaihukuWindow.animation.Play("kakinmenu");
				}
			}
		}
		else if (LifeCount.life > 0 && LifeCount.life <= LifeCount.maxLife)
		{
			LifeCount.life--;
		}
	}

	/// <summary>
	/// Gate for the Select handlers: it returns true whenever life is nonzero. At zero it opens the
	/// same windows as LifeDamage and returns false.
	/// </summary>
	private bool LifeCheck()
	{
		if (LifeCount.life == 0)
		{//life 0
			if (ItemCount.kaihukuyaku == 0)
			{
				kakinWindow.animation.Play("kakinmenu");
				DebugUtils.Log("回数0です");
				isKakinMenuOpen = true;

				return false;
			}
			else
			{
				if (ItemCount.kaihukuyaku > 0)
				{
					DebugUtils.Log("回復ウインドウOPEN");
					kaihukuWindow.animation.Play("kakinmenu");

					return false;
				}
			}
		}
		else
		{
			return true;
		}

		// Reached only when life is zero and kaihukuyaku is negative.
		return false;
	}

	/// <summary>
	/// Debug variant: at zero it refills to maxLife, otherwise it charges one life.
	/// </summary>
	private void LifeDamageDebug()
	{
		if (LifeCount.life == 0)
		{
			LifeCount.life = LifeCount.maxLife;
		}
		else if (LifeCount.life > 0 && LifeCount.life <= LifeCount.maxLife)
		{
			LifeCount.life--;
		}
	}
	/// <summary>
	/// All four Select handlers share this shape: gate on life, then disable the buttons so no
	/// second pick can start. They then set the location flag and GlobalData.selectLocation and run
	/// MoveAreaAction.
	/// </summary>
	private void SelectShinbashi()
	{
		var check = LifeCheck();

		if (check)
		{
			SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
			ButtonsSetEnabel(false);
			DebugUtils.Log("SelectShinbashi");
			nShinbashi = true;
			GlobalData.selectLocation = Enums.Location.Shinbashi;

			StartCoroutine("MoveAreaAction");
		}
	}
	
	private void SelectKaigishitu()
	{
		var check = LifeCheck();

		if (check)
		{
			SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
			ButtonsSetEnabel(false);
			DebugUtils.Log("SelectKaigishitu");
			nKaigishitu = true;
			GlobalData.selectLocation = Enums.Location.Kaigishitu;

			StartCoroutine("MoveAreaAction");
		}
	}

	private void SelectKabunushiSoukai()
	{
		var check = LifeCheck();

		if (check)
		{
			SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
			ButtonsSetEnabel(false);
			DebugUtils.Log("SelectKabunushiSoukai");
			nKabunushi = true;
			GlobalData.selectLocation = Enums.Location.Kabunushisoukai;

			StartCoroutine("MoveAreaAction");
		}
	}

	private void SelectKokkaiGizidou()
	{
		var check = LifeCheck();

		if (check)
		{
			SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
			ButtonsSetEnabel(false);
			DebugUtils.Log("SelectKokkaiGizidou");
			nKokkai = true;
			GlobalData.selectLocation = Enums.Location.Kokkaigizidou;

			StartCoroutine("MoveAreaAction");
		}
	}

	private void ButtonsSetEnabel(bool isEnabel)
	{
		// The null check covers calls made after CommonAreaRelease has cleared the array.
		if (buttons != null)
		{
			foreach (var button in buttons)
			{
				button.isEnabled = isEnabel;
			}
		}
	}

    private IEnumerator MoveAreaAction()
    {
		// SetChara runs synchronously and sets isCharaSet before returning, so the wait loop exits
		// at its first check. Life is charged only after the lists exist.
		SetChara(GlobalData.selectLocation);
		DebugUtils.Log("SetChara");

		while (isCharaSet == false)
		{
			yield return new WaitForSeconds(0.1f);
		}

		LifeDamage();
		DebugUtils.Log("LifeDamage");

		// The level loads only after the player move animation stops, polled every 0.1 seconds.
		obj.animation.Play("AreaSelectPlayerMove");

		while (obj.animation.isPlaying == true)
		{
			yield return new WaitForSeconds(0.1f);
		}

		yield return new WaitForSeconds(0);
        ApplicationHelper.LoadLevel(Levels.AreaAction);
    }


	/// <summary>
	/// Both close paths reset isKakinMenuOpen, which stops the label pulse in CommonAreaUpdate.
	/// </summary>
	private void KakinMenuClose()
	{
		SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Modoru);
		kakinWindow.animation.Play("kakinmenuclose");
		isKakinMenuOpen = false;
	}

	private void KakinMenuButtonSelect()
	{
		SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
		kakinWindow.animation.Play("kakinmenuclose");
		isKakinMenuOpen = false;
	}

	private void KakinMenuPotion1ButtonPush()
	{
		SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
	}

	private void KakinMenuPotion5ButtonPush()
	{
		SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
	}

	private void KakinMenuPotion15ButtonPush()
	{
		SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
	}

	private void KaihukuUseClose()
	{
		StartCoroutine("WaitCoroutine");
		SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Modoru);
		kaihukuWindow.animation.Play("kakinmenuclose");
	}

	private void ShoutorihikiPanelClose()
	{
		SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Modoru);
	}

	private IEnumerator WaitCoroutine()
	{
		yield return new WaitForSeconds(1.0f);
		StopCoroutine("WaitCoroutine");
	}
}
