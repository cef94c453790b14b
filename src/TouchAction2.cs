/*
 * Drives the same hooked-fish fight as HitAction, but as a plain MonoBehaviour. Start resets the
 * fight, and Update moves a stage counter forward from hit points and tension. The fight ends in
 * an escape message, or in a catch followed by the Result level. Its enemyHp, tension and isStop
 * are its own static fields, separate from HitAction's. It borrows HitAction.GetTextureId only for
 * the caught texture. Unlike HitAction, each stage here can only follow the one directly before
 * it.
 */
using UnityEngine;
using System.Collections;

public class TouchAction2 : MonoBehaviour
{

	/// <summary>
	/// 釣り竿を掴む予測ポイント
	/// </summary>
	public UIButton spriteObj;

	/// <summary>
	/// ヒット開始からの経過時間
	/// </summary>
	public float passTime;

	/// <summary>
	/// Seconds to stay in the caught mode before the Result level loads.
	/// </summary>
	private int waitingTime = 1;
	
	/// <summary>
	/// Hit points, read against 100 for the gauge. The field is static, so its value survives scene
	/// changes until Start resets it.
	/// </summary>
	public static float enemyHp = 92;
	
	/// <summary>
	/// Tension, static like enemyHp; the caught branch puts it back to the minimum before leaving.
	/// </summary>
	public static float tension = 59;
	
	public bool touchBool;
	
	public UISprite enemyHpGauge;

	public UISprite tensionGauge;

	public bool tensionBool;

	public float speed = 1;

	bool isDirection = true;

	float Direction = 1;

	public Animation fishActAnimation;

	public GameObject escape;
	/// <summary>
	/// 魚となるスプライト
	/// </summary>
	public GameObject _FishActObject;
	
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
	/// Stage: 0 start, 1–3 the HitPosition animations, 4 caught, 5 escaped.
	/// </summary>
	int mode;

	float alpha;

	bool isRare; //上の方にジャンプしない
	
	bool isWakeUp; //一度体力が減った後ジャンプする

	/// <summary>
	/// Caught texture, act5 to act8 depending on the shared texture group.
	/// </summary>
	Texture tex;
	
	/// <summary>
	/// Pauses the rare stage checks during the revival refill and after a rare catch.
	/// </summary>
	public static bool isStop;
	
	// Use this for initialization
	void Start ()
	{
		tensionBool = false;
		
		// Hard mode's values in Consts equal normal mode's, so the mode has no effect here or in
		// the thresholds below.
		tension = GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMinTension : Consts.NormalModeNormalEnemyMinTension;

		// Every fight starts at full hit points, whatever the static fields kept from the last
		// one.
		enemyHp = GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMaxHp : Consts.NormalModeNormalEnemyMaxHp;

		alpha = 0;

		speed = 1;

		isDirection = true;

		Direction = 1;
		
		mode = 0;
		
		isRare = false;
		
		isWakeUp = false;
		
		// Cleared here because a previous rare catch leaves this static field set.
		isStop = false;
			
		//ゲージの初期化
		if(tensionGauge != null)
		{
			tensionGauge.fillAmount = tension / 100;
			enemyHpGauge.fillAmount = enemyHp / 100;
		}
		
		dangerSprite.animation.GetClip("TensionDialogAnim").frameRate = 60; //無理やりアニメーションのフレームレートを設定
		
		int id = HitAction.GetTextureId();
		tex = (Texture)Resources.Load("Textures/Character/act" + (id + 4).ToString());
		
		//希少種判定
		if(GlobalData.selectCharaData.id >= Consts.OssanRareRanegMin && GlobalData.selectCharaData.id <= Consts.OssanRareRanegMax)
		{
			// A rare character may revive once, and isWakeUp unlocks that branch.
			isRare = true;
			isWakeUp= true;
		}
	}
	
	/// <summary>
	/// Drops the scene references, then forces a garbage collection and unloads assets nothing
	/// refers to anymore.
	/// </summary>
	void Destroy()
	{
		spriteObj = null;
		enemyHpGauge = null;
		tensionGauge = null;
		fishActAnimation = null;
		escape = null;
		_FishActObject = null;
		backGround = null;
		dangerSprite = null;
		
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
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
	/// Refills the hit-point gauge after a revival at 0.1 per second of frame time. It sets the
	/// gauge exactly to enemyHp / 100 at the end, then clears isStop so Update resumes the rare
	/// stages.
	/// </summary>
	IEnumerator AnimWaitCoroutine()
	{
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


	/// <summary>
	/// Per frame: stage checks, tension tint and danger animation, gauge easing, and the countdown
	/// after a catch.
	/// </summary>
	void Update ()
	{
		// 釣りリールを回す
		if(isRare)
		{
			if(!isStop)
			{
				if(enemyHp > (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState1MinHp : Consts.NormalModeNormalEnemyState1MinHp) && mode == 0)
				{
					mode = 1;
					fishActAnimation.animation.Play("HitPosition1");
				}
				else if(enemyHp < (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState2MaxHp : Consts.NormalModeNormalEnemyState2MaxHp) && enemyHp > (GlobalData.optionData.isHardMode ? Consts.HardModeRareEnemyStateWakeUpHp : Consts.NormalModeRareEnemyStateWakeUpHp) && mode == 1)
				{
					// For rare fish, stage 2 reaches down to the wake-up threshold and needs mode
					// to be exactly 1.
					mode = 2;
					fishActAnimation.animation.Play("HitPosition2");
				}
				else if(enemyHp <= (GlobalData.optionData.isHardMode ? Consts.HardModeRareEnemyStateWakeUpHp : Consts.NormalModeRareEnemyStateWakeUpHp) && enemyHp >= (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMinHp : Consts.NormalModeNormalEnemyMinHp) && mode == 2 && isWakeUp)
				{
					// Revival can happen only from stage 2. It sets mode 0 and 92 hit points, and
					// pauses the checks until the refill coroutine ends. isWakeUp goes false so it
					// happens once.
					mode = 0;
					enemyHp = 92;
					isStop = true;
					isWakeUp = false;
					fishActAnimation.animation.Play("HitPosition1");
					SoundManager.Instance.PlayVoice(VoiceID.PopUpHon);
					StartCoroutine("AnimWaitCoroutine");
				}					
				else if(enemyHp < (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState3MaxHp : Consts.NormalModeNormalEnemyState3MaxHp) && enemyHp > (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState3MinHp : Consts.NormalModeNormalEnemyState3MinHp) && mode == 2)
				{
					// This check comes after the revival branch, so a revival wins when both would
					// match on the same frame.
					mode = 3;
					fishActAnimation.animation.Play("HitPosition3");
				}
				else if(enemyHp <= (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMinHp : Consts.NormalModeNormalEnemyMinHp) && mode == 3 || tension >= (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMaxTension : Consts.NormalModeNormalEnemyMaxTension) && mode != 5)
				{
					// The condition binds as (hit points at or below the minimum and mode exactly
					// 3) or (tension at the maximum and not escaped). A low-hit-point end
					// therefore needs stage 3 first.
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
					
					// Escape only when tension ended the fight while hit points remain.
					if(tension >= (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMaxTension : Consts.NormalModeNormalEnemyMaxTension) && !tensionBool && enemyHp > (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMinHp : Consts.NormalModeNormalEnemyMinHp))
					{
						mode = 5;
						tension = 100;
						tensionBool = true;
						escape.SendMessage("escapeMenu");
					}
					else
					{
						// Catch: hit points and gauge go to 0, the caught texture is shown, and
						// isStop is set.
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
			// Normal fish use the same stages with no revival, and each stage needs the previous
			// mode exactly.
			if(enemyHp > (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState1MinHp : Consts.NormalModeNormalEnemyState1MinHp) && mode == 0)
			{
				mode = 1;
				fishActAnimation.animation.Play("HitPosition1");
			}
			else if(enemyHp < (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState2MaxHp : Consts.NormalModeNormalEnemyState2MaxHp) && enemyHp > (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState2MinHp : Consts.NormalModeNormalEnemyState2MinHp) && mode == 1)
			{
				mode = 2;
				fishActAnimation.animation.Play("HitPosition2");
			}
			else if(enemyHp < (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState3MaxHp : Consts.NormalModeNormalEnemyState3MaxHp) && enemyHp > (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState3MinHp : Consts.NormalModeNormalEnemyState3MinHp) && mode == 2)
			{
				mode = 3;
				fishActAnimation.animation.Play("HitPosition3");
			}
			else if(enemyHp <= (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMinHp : Consts.NormalModeNormalEnemyMinHp) && mode == 3 || tension >= (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMaxTension : Consts.NormalModeNormalEnemyMaxTension) && mode != 5)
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
		
		if(mode < 4)
		{ 
			//テンションに合わせてアルファ値変更
			float al = (tension - (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMinTension : Consts.NormalModeNormalEnemyMinTension)) / ((GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMaxTension : Consts.NormalModeNormalEnemyMaxTension) - (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMinTension : Consts.NormalModeNormalEnemyMinTension));
			// Eases 5% toward the target each frame, so going from 0 toward 0.25 the first value
			// is 0.0125.
			alpha = Mathf.Lerp(alpha, al, 0.05f);
			backGround.color = ColorHelper.ColorByAlpha(Colors.WarningRed, alpha);
			
			
			//テンションに合わせてアニメーション速彩変更
			if(tension >= (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState1TensionMin : Consts.NormalModeNormalEnemyState1TensionMin) && tension < (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyState1TensionMax : Consts.NormalModeNormalEnemyState1TensionMax))
			{
				// 60 fps in the lower danger band and 120 in the upper; outside both, the clip
				// keeps its last rate.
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

		// Falls 0.0015 per frame toward the hit-point fraction, so a drop from 1.0 to 0.7 takes
		// 200 frames.
		if(enemyHpGauge.fillAmount > (enemyHp / 100))
		{
			enemyHpGauge.fillAmount -= 0.0015f;
		}
		
		// Only rises, by the same step, toward the tension fraction.
		if(tension / 100 > tensionGauge.fillAmount)
		{
			tensionGauge.fillAmount += 0.0015f;
		}
		
		if(mode == 4)
		{
			timer += Time.deltaTime;
			if (timer > waitingTime)
			{
				// Static tension goes back to the minimum before the Result level loads.
				tension = GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMinTension : Consts.NormalModeNormalEnemyMinTension;
				ApplicationHelper.LoadLevel(Levels.Result);
			}	
		}
	}
}
