/*
 * Runs the hooked-fish fight screen as a BaseScene. CommonAreaInit resets the shared static hit
 * points and tension and loads the fish textures. CommonAreaUpdate then moves a stage counter
 * forward each frame from those two values and plays one HitPosition animation per stage. The
 * fight ends in an escape when tension reaches its maximum while the fish still has hit points.
 * Otherwise it ends in a catch, which swaps in a second texture and loads the Result level one
 * second later. Characters in the rare id range revive once to high hit points, refilled by
 * AnimWaitCoroutine, before they can be caught.
 */
using UnityEngine;
using System.Collections;

public class HitAction : BaseScene
{
	/// <summary>
	/// 魚となるスプライト
	/// </summary>
	public GameObject _FishActObject;
	
	/// <summary>
	/// 操作説明
	/// </summary>
	public GameObject helpPanel;
	
	/// <summary>
	/// 釣り竿を掴む予測ポイント
	/// </summary>
	public UIButton spriteObj;

	/// <summary>
	/// ヒット開始からの経過時間
	/// </summary>
	public float passTime;

	/// <summary>
	/// Seconds to stay in mode 4 (caught) before the Result level loads; compared against timer.
	/// </summary>
	private int waitingTime = 1;	

	/// <summary>
	/// Hit points of the hooked fish, read against 100: the gauge shows enemyHp / 100. Being
	/// static, it keeps its value across scene loads and can be set from any class, so
	/// CommonAreaInit resets it.
	/// </summary>
	public static float enemyHp = 92;
	
	/// <summary>
	/// Line tension, read against 100 like enemyHp. It is static too, so the mode-4 exit puts it
	/// back to the minimum before leaving the scene.
	/// </summary>
	public static float tension = 59;
	
	public bool touchBool;
	
	public UISprite enemyHpGauge;

	public UISprite tensionGauge;

	/// <summary>
	/// Set when the escape branch fires, so that branch runs at most once per fight.
	/// </summary>
	public bool tensionBool;

	public float speed = 1;

	bool isDirection = true;

	float Direction = 1;

	public Animation fishActAnimation;

	public GameObject escape;
	/// <summary>
	/// 背景画像
	/// </summary>
	public SpriteRenderer backGround;
	
	/// <summary>
	/// 危険表示
	/// </summary>
	public GameObject dangerSprite;
	
	/// <summary>
	/// タイマー
	/// </summary>
	private float timer;
	
	private bool isWait;

	/// <summary>
	/// Fight stage: 0 start, 1–3 the three HitPosition animations, 4 caught, 5 escaped. Values 4
	/// and 5 stop the tension effects, and 4 also starts the countdown to the Result level.
	/// </summary>
	int mode;

	/// <summary>
	/// Current strength of the red background tint, eased toward a tension-based target each frame.
	/// </summary>
	float alpha;

	bool isRare; //上の方にジャンプしない
	
	bool isWakeUp; //一度体力が減った後ジャンプする

	/// <summary>
	/// Texture shown after a catch. It is loaded as act(id + 4), so ids 1–4 from GetTextureId give
	/// act5 to act8.
	/// </summary>
	Texture tex;
	
	/// <summary>
	/// Pauses the rare stage checks during the revival refill and after a rare catch;
	/// AnimWaitCoroutine clears it.
	/// </summary>
	public static bool isStop;
	
	protected override void CommonAreaInitAwake ()
	{
	}
	
	protected override void CommonAreaInit ()
	{
		SoundManager.Instance.PlayBGM(BgmID.HairSalon);

		int id = 0;

		// ゲーム開始時の操作方法解説 
		if(!GlobalData.optionData.isHelp)
		{
			helpPanel.SetActive(false);	
		}

		//GlobalDataから魚の画像を設定
		if(_FishActObject != null)
		{
			id = GetTextureId();
			// Loads the fight texture act1 to act4 for the selected character's group.
			_FishActObject.renderer.material.mainTexture = (Texture)Resources.Load("Textures/Character/act" + id);
		}

		tensionBool = false;
		
		// Hard mode's values in Consts equal normal mode's, so the mode changes nothing here. The
		// same holds for every threshold in this class.
		tension = GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMinTension : Consts.NormalModeNormalEnemyMinTension;

		// Each fight starts from full hit points instead of whatever the static fields kept from
		// the last fight.
		enemyHp = GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMaxHp : Consts.NormalModeNormalEnemyMaxHp;

		alpha = 0;

		speed = 1;

		isDirection = true;

		Direction = 1;
		
		mode = 0;
		
		isRare = false;
		
		isWakeUp = false;
		
		// Reset because it is static: a rare catch leaves it true, which would freeze the next
		// fight's rare stages.
		isStop = false;

		//ゲージの初期化
		if(tensionGauge != null)
		{
			// Gauges are set directly to the reset values here; after this, Update only moves them
			// in small steps.
			tensionGauge.fillAmount = tension / 100;
			enemyHpGauge.fillAmount = enemyHp / 100;
		}
		
		dangerSprite.animation.GetClip("TensionDialogAnim").frameRate = 60; //無理やりアニメーションのフレームレートを設定
		
		id = GetTextureId();
		tex = (Texture)Resources.Load("Textures/Character/act" + (id + 4).ToString());
		
		//希少種判定
		if(GlobalData.selectCharaData.id >= Consts.OssanRareRanegMin && GlobalData.selectCharaData.id <= Consts.OssanRareRanegMax)
		{
			// Rare characters start with isWakeUp set, which unlocks the single revival in
			// CommonAreaUpdate.
			isRare = true;
			isWakeUp= true;
		}
	}
	
	protected override void CommonAreaRelease ()
	{
		_FishActObject = null;
		helpPanel = null;
		spriteObj = null;
		enemyHpGauge = null;
		tensionGauge = null;
		fishActAnimation = null;
		escape = null;
		backGround = null;
		dangerSprite = null;
	}

	/// <summary>
	/// Each frame this advances the fight stage and tints the background by tension. It sets the
	/// danger animation's pace, eases both gauges, and counts down to the Result level after a
	/// catch.
	/// </summary>
	protected override void CommonAreaUpdate ()
	{
		// 釣りリールを回す
		if(isRare)
		{
			// The rare stage checks are skipped entirely while isStop is set.
			if(!isStop)
			{
				// Stage 1 begins on the first frame the fish has more than the stage-1 hit points,
				// and only from mode 0.
				if(enemyHp > (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState1MinHp : Consts.NormalModeNormalEnemyState1MinHp) && mode == 0)
				{
					mode = 1;
					fishActAnimation.animation.Play("HitPosition1");
				}
				else if(enemyHp < (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState2MaxHp : Consts.NormalModeNormalEnemyState2MaxHp) && enemyHp > (GlobalData.optionData.isHardMode ? Consts.HardModeRareEnemyStateWakeUpHp : Consts.NormalModeRareEnemyStateWakeUpHp) && mode <= 1)
				{
					// For rare fish, stage 2 reaches down to the wake-up threshold instead of the
					// stage-2 minimum, so the revival check below follows straight on from stage
					// 2.
					mode = 2;
					fishActAnimation.animation.Play("HitPosition2");
				}
				else if(enemyHp <= (GlobalData.optionData.isHardMode ? Consts.HardModeRareEnemyStateWakeUpHp : Consts.NormalModeRareEnemyStateWakeUpHp) && enemyHp >= (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMinHp : Consts.NormalModeNormalEnemyMinHp) && mode <= 2 && isWakeUp)
				{
					// Revival sets mode 0 and 92 hit points, and clears isWakeUp so it happens
					// only once. isStop pauses the stage checks until AnimWaitCoroutine has
					// refilled the gauge; the checks then start again from mode 0.
					mode = 0;
					enemyHp = 92;
					isStop = true;
					isWakeUp = false;
					fishActAnimation.animation.Play("HitPosition1");
					SoundManager.Instance.PlayVoice(VoiceID.PopUpHon);
					StartCoroutine("AnimWaitCoroutine");
				}					
				else if(enemyHp < (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState3MaxHp : Consts.NormalModeNormalEnemyState3MaxHp) && enemyHp > (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState3MinHp : Consts.NormalModeNormalEnemyState3MinHp) && mode <= 2 && !isWakeUp)
				{
					// A rare fish reaches stage 3 only after its revival, because this check
					// requires isWakeUp to be false.
					mode = 3;
					fishActAnimation.animation.Play("HitPosition3");
				}
				else if(enemyHp <= (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMinHp : Consts.NormalModeNormalEnemyMinHp) && mode <= 3 || tension >= (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMaxTension : Consts.NormalModeNormalEnemyMaxTension) && mode != 5)
				{
					// The end condition binds && before ||. It reads as (hit points at or below
					// the minimum and mode up to 3) or (tension at the maximum and not already
					// escaped). Either way, the fight visuals stop and the fish can no longer be
					// touched.
					fishActAnimation.animation.Stop();

					//魚のタッチをはずす
					if(spriteObj != null)
					{
						spriteObj.isEnabled = false;
					}
					
					//アニメーションを終了させる
					backGround.color = Color.white;
					dangerSprite.animation.Stop("TensionDialogAnim");
					dangerSprite.SetActive(false);
					
					// Escape happens only when tension ended the fight and the fish still has hit
					// points. Tension is pinned to 100, and the escape object receives escapeMenu
					// through SendMessage.
					if(tension >= (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMaxTension : Consts.NormalModeNormalEnemyMaxTension) && !tensionBool && enemyHp > (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMinHp : Consts.NormalModeNormalEnemyMinHp))
					{
						mode = 5;
						tension = 100;
						tensionBool = true;
						escape.SendMessage("escapeMenu");
					}
					else
					{
						// Any other end is a catch. Hit points and the gauge go straight to 0, the
						// caught texture replaces the fight one, and isStop halts the rare stages.
						mode = 4;
						enemyHp = 0;
						enemyHpGauge.fillAmount = enemyHp;
						//ゴッドフィッシュ
						if(_FishActObject != null)
						{
							_FishActObject.renderer.material.mainTexture = tex;
						}
						isStop = true;
					}
				}
			}
		}
		else
		{
			// Normal fish use the same stages without a revival. Each check uses mode <= n, so a
			// large drop in hit points can jump from mode 0 straight to stage 3.
			if(enemyHp > (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState1MinHp : Consts.NormalModeNormalEnemyState1MinHp) && mode == 0)
			{
				mode = 1;
				fishActAnimation.animation.Play("HitPosition1");
			}
			else if(enemyHp < (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState2MaxHp : Consts.NormalModeNormalEnemyState2MaxHp) && enemyHp > (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState2MinHp : Consts.NormalModeNormalEnemyState2MinHp) && mode <= 1)
			{
				mode = 2;
				fishActAnimation.animation.Play("HitPosition2");
			}
			else if(enemyHp < (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState3MaxHp : Consts.NormalModeNormalEnemyState3MaxHp) && enemyHp > (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState3MinHp : Consts.NormalModeNormalEnemyState3MinHp) && mode <= 2)
			{
				mode = 3;
				fishActAnimation.animation.Play("HitPosition3");
			}
			else if(enemyHp <= (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMinHp : Consts.NormalModeNormalEnemyMinHp) && mode <= 3 || tension >= (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMaxTension : Consts.NormalModeNormalEnemyMaxTension) && mode != 5)
			{
				fishActAnimation.animation.Stop();
				
				//魚のタッチをはずす
				if(spriteObj != null)
				{
					spriteObj.isEnabled = false;
				}
				
				//アニメーションを終了させる
				backGround.color = Color.white;
				dangerSprite.animation.Stop("TensionDialogAnim");
				dangerSprite.SetActive(false);
				
				if(tension >= (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMaxTension : Consts.NormalModeNormalEnemyMaxTension) && !tensionBool && enemyHp > (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMinHp : Consts.NormalModeNormalEnemyMinHp))
				{
					mode = 5;
					tension = 100;
					tensionBool = true;
					escape.SendMessage("escapeMenu");
				}
				else
				{
					mode = 4;
					enemyHp = 0;
					enemyHpGauge.fillAmount = enemyHp;
					//ゴッドフィッシュ
					if(_FishActObject != null)
					{
						_FishActObject.renderer.material.mainTexture = tex;
					}
					isStop = true;
				}
			}
		}
		
		// Tension effects run only while the fight is on, in modes 0–3.
		if(mode < 4)
		{ 
			//テンションに合わせてアルファ値変更
			float al = (tension - (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMinTension : Consts.NormalModeNormalEnemyMinTension)) / ((GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMaxTension : Consts.NormalModeNormalEnemyMaxTension) - (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMinTension : Consts.NormalModeNormalEnemyMinTension));
			// Closes 5% of the remaining gap per frame. Going from 0 toward 0.5, the first frame
			// gives 0.025, so the tint lags behind tension changes.
			alpha = Mathf.Lerp(alpha, al, 0.05f);
			backGround.color = ColorHelper.ColorByAlpha(Colors.WarningRed, alpha);
			
			
			//テンションに合わせてアニメーション速彩変更
			if(tension >= (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState1TensionMin : Consts.NormalModeNormalEnemyState1TensionMin) && tension < (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState1TensionMax : Consts.NormalModeNormalEnemyState1TensionMax))
			{
				// The lower danger band plays the warning at 60 fps and the upper band doubles it
				// to 120. Outside both bands, the clip keeps the rate it last had.
				dangerSprite.animation.GetClip("TensionDialogAnim").frameRate = 60;
				if(!dangerSprite.animation.isPlaying)
				{
					dangerSprite.animation.Play("TensionDialogAnim");
				}
			}
			else if(tension >= (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState2TensionMin : Consts.NormalModeNormalEnemyState2TensionMin) && tension <= (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState2TensionMax : Consts.NormalModeNormalEnemyState2TensionMax))
			{
				dangerSprite.animation.GetClip("TensionDialogAnim").frameRate = 120;
				if(!dangerSprite.animation.isPlaying)
				{
					dangerSprite.animation.Play("TensionDialogAnim");
				}
			}	
		}
		
		// The hit-point gauge only falls here, by 0.0015 per frame rather than per second. Going
		// from 0.92 to 0.50 takes 280 frames. Any rise comes from AnimWaitCoroutine.
		if(enemyHpGauge.fillAmount > (enemyHp / 100))
		{
			enemyHpGauge.fillAmount -= 0.0015f;
		}
		
		// The tension gauge only rises here, by the same per-frame step, so it does not follow
		// tension back down.
		if(tension / 100 > tensionGauge.fillAmount)
		{
			tensionGauge.fillAmount += 0.0015f;
		}
		
		if(mode == 4)
		{
			// Counts frame time after the catch; the level changes once it passes waitingTime.
			timer += Time.deltaTime;
			if (timer > waitingTime)
			{
				// Tension is static and outlives the scene, so it goes back to the minimum before
				// the Result level loads.
				tension = GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMinTension : Consts.NormalModeNormalEnemyMinTension;
				ApplicationHelper.LoadLevel(Levels.Result);
			}	
		}
	}
	
	/// <summary>
	/// Clears isWait after seven seconds.
	/// </summary>
	IEnumerator WaitCoroutine()
	{
		yield return new WaitForSeconds(7f);		
		isWait = false;
		StopCoroutine("WaitCoroutine");
	}
	
	/// <summary>
	/// Refills the gauge after a rare revival. Each step adds 0.1 per second of frame time and
	/// stops at enemyHp / 100, so going from 0.30 to 0.92 takes about 6.2 seconds. The final value
	/// is set exactly, and then isStop is cleared so the rare stage checks resume.
	/// </summary>
	IEnumerator AnimWaitCoroutine()
	{
		// A zero-second wait still defers to a later frame, so the refill starts after the revival
		// frame.
		yield return new WaitForSeconds(0.0f);		
		while(true)
        {		
			enemyHpGauge.fillAmount += Mathf.Clamp(0.1f * Time.deltaTime, 0, enemyHp / 100);
			if(enemyHpGauge.fillAmount >= enemyHp / 100)
			{
				enemyHpGauge.fillAmount = enemyHp / 100;
				break;
			}
			
			yield return new WaitForSeconds(0.0f);		
		}	

		isStop = false;
		StopCoroutine("AnimWaitCoroutine");		
	}

	protected override void CommonAreaDraw (Rect areaRect)
	{
		// 再描画する必要のある場合は
		// 画面上のどこかに描画矩形の枠を作成し
		// その枠内にGUI Colliderを使って描画して下さい
		// このメソッドは必須ではありません
		
		// 再描画する必要がない状態になったら
		// CommonAreaDrawFinish()を呼んだ時点で
		// GUI Collider以下のオブジェクトは消去されます
	}
	
	protected override void PreWindowDraw (Rect areaRect)
	{
		// WindowBaseより一番背面に描画されるレイヤです
		// このメソッドは必須ではありません
	}
	
	protected override void ForegroundScreenDraw ()
	{
		// 画面演出に使用するレイヤですが
		// 暗転や疑似フォーカスなどOnScreenEffect()で表現できるものは
		// こちらに描画せず定義済みのメソッドを呼び出して下さい
		// このメソッドは必須ではありません
	}
	
	protected override void DrawTextField (Rect areaRect)
	{
		// TextUtilのメソッドに渡しても構いません
		// このメソッドは必須ではありません
	}
	
	protected override void OnScreenEffectFinish ()
	{
		// OnScreenEffect()終了時に通知されます
	}
	
	protected override TextureManager.Mode GetTextureManagerMode ()
	{
		return TextureManager.Mode.HitAction;
	}
	
	/// <summary>
	/// Maps the selected character id to a texture group: 0–3 give 1, 4–7 give 2, 8–10 give 3,
	/// 11–14 give 4, and any other id gives 1. TouchAction2 also calls it.
	/// </summary>
	public static int GetTextureId()
	{
		int id = 0;
		switch(GlobalData.selectCharaData.id)
		{
		case 0:
			id = 1;
			break;
		case 1:
			id = 1;
			break;
		case 2:
			id = 1;	
			break;
		case 3:
			id = 1;
			break;
		case 4:
			id = 2;
			break;
		case 5:
			id = 2;	
			break;
		case 6:
			id = 2;
			break;
		case 7:
			id = 2;
			break;
		case 8:
			id = 3;
			break;
		case 9:
			id = 3;
			break;
		case 10:
			id = 3;
			break;
		case 11:
			id = 4;
			break;
		case 12:
			id = 4;
			break;
		case 13:
			id = 4;
			break;
		case 14:
			id = 4;
			break;
		default:
			id = 1;
			break;
		}

		return id;
	}
}
