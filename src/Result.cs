/*
 * Shows the outcome of a catch. CommonAreaInit, reached through the BaseScene overrides, picks the
 * caught item's sprite, raises its saved count, pays any reward, adds its points to the mode and
 * overall totals, posts rankings and fills the labels. CommonAreaUpdate then animates the name
 * labels by rarity, times or dismisses the reward panel, and enables the library and share buttons
 * once nothing is pending. Both methods read GlobalData.selectDuraData, and pushTwitterButton
 * shares the count saved during init.
 */
using UnityEngine;
using System;

public class Result : BaseScene
{
	/// <summary>
	/// Serves as duraLabel1's shrink speed and as the start and upper clamp scale for both labels.
	/// baseSpeed2 is duraLabel2's slower rate, so duraLabel2 stays larger while both shrink.
	/// </summary>
	const float baseSpeed1 = 120f;
	const float baseSpeed2 = 90f;
	/// <summary>
	/// accel multiplies the scale speeds and grows by AccelSpeed per second inside [AccelMin,
	/// AccelMax]. At 1/60 s per frame it gains about 0.033 per frame, going from 0.5 to 2 in about
	/// 0.75 s.
	/// </summary>
	const float AccelMin = 0.5f;
	const float AccelMax = 2f;
	const float AccelSpeed = 2f;
	/// <summary>
	/// Hue advances by this much per second. Divided by 48 it also gives the fade rate of 7.5 alpha
	/// per second, so alpha goes from 1 to 0 in about 0.13 s.
	/// </summary>
	const float ColorHueSpeed = 360f;
	/// <summary>
	/// The reward panel stays up until rewardReadTime passes RewardReadMaxTime seconds, unless a
	/// tap closes it first.
	/// </summary>
	const float RewardReadMinTime = 0f;
	const float RewardReadMaxTime = 6f;
	public GameObject libButton;
	public GameObject twitterButton;
	public GameObject adSprite1;
	public GameObject adSprite2;
	public UISprite katuraSprite;
	public GameObject obj;
	public UILabel baseLabel;
	public UILabel duraLabel1;
	public UILabel duraLabel2;
	public UIAtlas[] katuraAtlas;
	public GameObject rewardPanel;
	public UILabel rewardLabel;
	/// <summary>
	/// Saturation and value stay at 1 and only hue changes; alpha applies to duraLabel2 alone.
	/// </summary>
	float sat = 1f;
	float val = 1f;
	float alpha = 1f;
	float accel;
	float hue;
	/// <summary>
	/// isScaleAnimFinish switches the super-rare effect from shrinking to the fade phase.
	/// isRewardAnimCancel limits tap cancellation to once. isReward keeps the buttons disabled and
	/// drives the read timer.
	/// </summary>
	bool isScaleAnimFinish;
	bool isRewardAnimCancel;
	bool isReward;
	float rewardReadTime;
	public DuraData DuraDataObj;

	protected override void CommonAreaInitAwake()
	{
		// Buttons start disabled; CommonAreaUpdate enables them only after obj's animation and any
		// reward panel have finished.
		libButton.GetComponent<UIButton>().isEnabled = false;
		twitterButton.GetComponent<UIButton>().isEnabled = false;
		obj.animation.Play();
	}

	protected override void CommonAreaInit()
	{
		SoundManager.Instance.PlayBGM((int)BGMIndex.Result);
		SoundManager.Instance.PlaySE((int)SEIndex.ResultSTE);
		// Start values for CommonAreaUpdate: slowest acceleration, reward timer at zero, and no
		// phase or reward flag set.
		accel = AccelMin;
		rewardReadTime = RewardReadMinTime;
		isReward = false;
		isScaleAnimFinish = false;
		isRewardAnimCancel = false;
		if (GlobalData.selectDuraData != null) {
			//Texture設定
			katuraSprite.atlas = katuraAtlas[GetAtlasIndex(GlobalData.selectDuraData.texId)];
			katuraSprite.spriteName = GlobalData.selectDuraData.no.ToString();

			bool isGetPoint = false;
			bool isGetPotion = false;
			bool isGetChum = false;
			string reward = string.Empty;
			int pointPile = 0;

			// The count is saved per item under "dura" plus its number. isLimitCheck is false only
			// when the count is already at DuraCountMax, so an item at the cap gets no reward
			// check.
			int count = PlayerSave.GetInt("dura" + GlobalData.selectDuraData.no);
			bool isLimitCheck = count == Consts.DuraCountMax ? false : true;//計算する場合のみ

			// At the cap, count + 1 is clamped back, so the saved count stays at DuraCountMax.
			int setCount = Mathf.Clamp(count + 1, Consts.DuraCountMin, Consts.DuraCountMax);

			// Finds the matching master entry, writes the new count, and checks for a reward only
			// there. SendReward fills the ref outputs, and this method uses the reward text and
			// pointPile from them.
			foreach (DuraData data in GlobalData.duraData) {
				if (data.no == GlobalData.selectDuraData.no) {
					data.getCount = setCount;
					if (isLimitCheck && data.IsGetRewardCheck()) {
						data.SendReward(ref isGetPoint, ref isGetPotion, ref isGetChum, ref reward, ref pointPile);
						rewardLabel.text = reward;
						isReward = true;
						// isReward set here holds the buttons disabled and starts the read timer
						// in CommonAreaUpdate.
						rewardPanel.animation.Play();
					}
					break;
				}
			}
			PlayerSave.SetString("dura" + GlobalData.selectDuraData.no, setCount.ToString());

			// The item's points go to the current mode's total and also to the overall total.
			// pointPile includes whatever SendReward put into it.
			if (!GlobalData.optionData.isHardMode)
				GlobalData.normalModeTotalScore += GlobalData.selectDuraData.point;
			else
				GlobalData.hardModeTotalScore += GlobalData.selectDuraData.point;
			GlobalData.totalScore += GlobalData.selectDuraData.point;
			pointPile += GlobalData.selectDuraData.point;

			// Finishing a catch ends the tutorial: the help and tutorial flags are cleared in
			// memory and saved, then written out with an explicit Save.
			if (GlobalData.isTutorial) {
				PlayerSave.SetString("Help", 0.ToString());
				GlobalData.optionData.isHelp = false;
				PlayerSave.SetString("isTutorial", 0.ToString());
				GlobalData.isTutorial = false;
				PlayerSave.Save();
			}

			// The queue holds each item number once, so duraKindCount counts distinct kinds
			// caught.
			if (!GlobalData.duraKindQueue.Contains(GlobalData.selectDuraData.no)) {
				GlobalData.duraKindQueue.Enqueue(GlobalData.selectDuraData.no);
				GlobalData.duraKindCount++;
			}

			// Posts the current mode's total to that mode's ranking, then the overall total.
			SendScore();
			SendGamersScore(pointPile);

			if (baseLabel != null) {
				baseLabel.text = string.Format("図鑑NO.{0}\n\n\nを釣り上げたぞ！\n現在の所持数：{1}", GlobalData.selectDuraData.no, setCount);
			}

			if (duraLabel1 != null && duraLabel2 != null) {
				duraLabel1.text = string.Format("{0} {1}", GlobalData.selectDuraData.rarityTxt, GlobalData.selectDuraData.name);
				duraLabel2.text = string.Format("{0} {1}", GlobalData.selectDuraData.rarityTxt, GlobalData.selectDuraData.name);
				// Super-rare labels start at scale 120 and hidden; CommonAreaUpdate shows them and
				// shrinks them once obj's animation ends.
				if (GlobalData.selectDuraData.IsRaritySRare() == true) {
					duraLabel1.gameObject.transform.localScale = new Vector3(baseSpeed1, baseSpeed1, duraLabel1.gameObject.transform.localScale.z);
					duraLabel2.gameObject.transform.localScale = new Vector3(baseSpeed1, baseSpeed1, duraLabel2.gameObject.transform.localScale.z);
					duraLabel1.gameObject.SetActive(false);
					duraLabel2.gameObject.SetActive(false);
				}
			}
		}
	}

	protected override void CommonAreaRelease()
	{
		libButton = null;
		twitterButton = null;
		adSprite1 = null;
		adSprite2 = null;
		katuraSprite = null;
		obj = null;
		baseLabel = null;
		duraLabel1 = null;
		duraLabel2 = null;
		katuraAtlas = null;
		rewardLabel = null;
		rewardPanel = null;
	}

	protected override void CommonAreaUpdate()
	{
		// For super-rare items, phase 1 shrinks both labels toward 24 while cycling hue, and phase
		// 2 grows duraLabel2 back to 72 while fading it. Rare labels only cycle hue, and other
		// rarities get no label effect here.
		if (GlobalData.selectDuraData.IsRaritySRare()) {
			if (!obj.animation.isPlaying && !isScaleAnimFinish) {
				duraLabel1.gameObject.SetActive(true);
				duraLabel2.gameObject.SetActive(true);
				accel = Mathf.Clamp(accel + Time.deltaTime * AccelSpeed, AccelMin, AccelMax);

				// Each frame subtracts deltaTime × speed × accel, clamped to [24, 120]. At 1/60 s
				// with accel 0.5, duraLabel1 loses 1 unit and duraLabel2 loses 0.75.
				Vector3 sca = new Vector3(Mathf.Clamp(duraLabel1.gameObject.transform.localScale.x - Time.deltaTime * baseSpeed1 * accel, 24f, baseSpeed1), Mathf.Clamp(duraLabel1.gameObject.transform.localScale.y - Time.deltaTime * baseSpeed1 * accel, 24f, baseSpeed1), duraLabel1.gameObject.transform.localScale.z);
				Vector3 sca2 = new Vector3(Mathf.Clamp(duraLabel2.gameObject.transform.localScale.x - Time.deltaTime * baseSpeed2 * accel, 24f, baseSpeed1), Mathf.Clamp(duraLabel2.gameObject.transform.localScale.y - Time.deltaTime * baseSpeed2 * accel, 24f, baseSpeed1), duraLabel2.gameObject.transform.localScale.z);
				duraLabel1.gameObject.transform.localScale = sca;
				duraLabel2.gameObject.transform.localScale = sca2;

				Color color = ColorHelper.HSV2Color(hue, sat, val, 1f);
				Color colorA = ColorHelper.HSV2Color(hue, sat, val, alpha);
				hue += Time.deltaTime * ColorHueSpeed;
				duraLabel1.color = color;
				duraLabel2.color = colorA;

				// Phase 1 ends only when both labels reach 24, and accel restarts at 0.75 for the
				// growth phase.
				if (sca.x <= 24f && sca2.x <= 24f) {
					accel = 0.75f;
					isScaleAnimFinish = true;
				}
			}

			if (isScaleAnimFinish) {
				accel = Mathf.Clamp(accel + Time.deltaTime * AccelSpeed, AccelMin, AccelMax);
				// duraLabel2 grows by the same step formula up to 72 while its alpha falls.
				// duraLabel1 stays at 24 but keeps cycling colour.
				alpha = Mathf.Clamp(alpha - Time.deltaTime * (ColorHueSpeed / 48f), 0f, 1f);

				Vector3 sca2 = new Vector3(Mathf.Clamp(duraLabel2.gameObject.transform.localScale.x + Time.deltaTime * baseSpeed2 * accel, 24f, 72f), Mathf.Clamp(duraLabel2.gameObject.transform.localScale.y + Time.deltaTime * baseSpeed2 * accel, 24f, 72f), duraLabel2.gameObject.transform.localScale.z);
				Color color = ColorHelper.HSV2Color(hue, sat, val, 1f);
				Color colorA = ColorHelper.HSV2Color(hue, sat, val, alpha);
				hue += Time.deltaTime * ColorHueSpeed;
				duraLabel2.gameObject.transform.localScale = sca2;
				duraLabel1.color = color;
				duraLabel2.color = colorA;
			}
		} else if (GlobalData.selectDuraData.IsRarityRare()) {
			duraLabel1.gameObject.SetActive(true);
			duraLabel2.gameObject.SetActive(true);

			Color color = ColorHelper.HSV2Color(hue, sat, val, 1f);
			Color colorA = ColorHelper.HSV2Color(hue, sat, val, alpha);
			hue += Time.deltaTime * ColorHueSpeed;
			duraLabel1.color = color;
			duraLabel2.color = colorA;
		}

		// The buttons are enabled only when no reward is pending and both animations have stopped.
		// Nothing here disables them again.
		if (!isReward && !obj.animation.isPlaying && !rewardPanel.animation.isPlaying) {
			libButton.GetComponent<UIButton>().isEnabled = true;
			twitterButton.GetComponent<UIButton>().isEnabled = true;
		}
		// The timer counts while isReward holds, and once it is past 6 s the panel's animation is
		// stopped and the return clip played. At exactly 6 the first branch still runs, so the
		// close comes one frame later.
		if (isReward && rewardReadTime <= RewardReadMaxTime) {
			rewardReadTime += Time.deltaTime;
		} else if (isReward && rewardReadTime >= RewardReadMaxTime) {
			rewardReadTime = RewardReadMinTime;
			isReward = false;
			rewardPanel.animation.Stop();
			rewardPanel.animation.Play("UI_Dialog_Reward_Return");
		}

		// A tap or click closes the reward early, but only after the panel's opening animation has
		// finished, and only once.
		if (isReward && !rewardPanel.animation.isPlaying && !isRewardAnimCancel) {
			if (InputHelper.GetTouchCount() > 0 || InputHelper.GetMouseButtonDown()) {
				isRewardAnimCancel = true;
				rewardReadTime = RewardReadMinTime;
				isReward = false;
				rewardPanel.animation.Stop();
				rewardPanel.animation.Play("UI_Dialog_Reward_Return");
			}
		}
	}

	/// <summary>
	/// These base-class draw hooks are left empty for this scene.
	/// </summary>
	protected override void CommonAreaDraw(Rect areaRect)
	{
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
		return TextureManager.Mode.Result;
	}

	/// <summary>
	/// Maps a texture id to an atlas slot by rarity range: common 0, rare 1, super-rare 2, and the
	/// second super-rare range 3. An id outside every range falls back to 0.
	/// </summary>
	private int GetAtlasIndex(int libID)
	{
		int index = 0;
		if (libID >= Consts.RarityTexIdCommonMin && libID <= Consts.RarityTexIdCommonMax) {
			index = 0;
		} else if (libID >= Consts.RarityTexIdRareMin && libID <= Consts.RarityTexIdRareMax) {
			index = 1;
		} else if (libID >= Consts.RarityTexIdSRareMin && libID <= Consts.RarityTexIdSRareMax) {
			index = 2;
		} else if (libID >= Consts.RarityTexIdSRare2Min && libID <= Consts.RarityTexIdSRare2Max) {
			index = 3;
		}
		return index;
	}

	private void SendScore()
	{
		if (!GlobalData.optionData.isHardMode)
			ScoreBoard.PostNormalRanking(GlobalData.normalModeTotalScore);
		else
			ScoreBoard.PostHardRanking(GlobalData.hardModeTotalScore);
		ScoreBoard.PostRanking(GlobalData.totalScore);
	}

	private void SendGamersScore(int point)
	{
	}

	/// <summary>
	/// The first press, tracked by GlobalData.isTwitterPush, grants one each of two items. The
	/// share text carries the item name and its saved count, which already includes this catch. If
	/// OpenURL throws NotImplementedException, a login page opens instead.
	/// </summary>
	void pushTwitterButton()
	{
		if (!GlobalData.isTwitterPush) {
			ItemCount.kaihukuyaku++;
			ItemCount.makie++;
			GlobalData.isTwitterPush = true;
		}
		try {
			Application.OpenURL("http://twitter.com/share?text=" + WWW.EscapeURL("ヅラを釣ってコレクションするアプリ「ヅラこれ」\n" + GlobalData.selectDuraData.name + "のヅラを総" + PlayerSave.GetInt("dura" + GlobalData.selectDuraData.no) + "個釣ったぜ！\n\nhttps://play.google.com/store/apps/details?id=com.example.duracolle\n\n#duracolle"));
		} catch (NotImplementedException) {
			Application.OpenURL("https://twitter.com/login");
		}
	}
}
