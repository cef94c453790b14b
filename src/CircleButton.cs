/*
 * Runs one timing ring for a hit action. Each frame the object's scale shrinks toward zero at a
 * randomly chosen rate, and a touch sorts the current scale into Perfect, Great, Poor or Bad
 * windows from Consts, with the hard-mode option picking which set is used. Each result changes
 * the static enemy HP and tension on HitAction, spawns a copy of the judge panel that destroys
 * itself, and plays an effect. Shrinking to zero without a touch counts as Bad. The ring then
 * restarts at full size with a new rate, and it stops shrinking once HP is at the minimum or
 * tension at the maximum.
 */
using UnityEngine;
using System.Collections;

public class CircleButton : MonoBehaviour 
{
	/// <summary>
	/// 基準となる大きさ
	/// </summary>
	private const float localScaleDefault = 1.2f;
	/// <summary>
	/// Bounds of the random shrink rate, in scale units per second: from 1.2, a rate of 0.7 empties
	/// the ring in about 1.71 s and a rate of 1.2 in exactly 1 s.
	/// </summary>
	private const float scaleRangeMin = 0.7f;
	private const float scaleRangeMax = 1.2f;
	/// <summary>
	/// Current shrink rate in scale units per second. After each judgement or timeout it is
	/// replaced by a random value between the two bounds, and it is forced to 0 to hold the ring
	/// still.
	/// </summary>
	public float scaleRange = 100.0f;
	/// <summary>
	/// Scale taken off in the current frame, which is scaleRange times the frame's delta time; for
	/// example, 1.0 at 0.016 s per frame gives 0.016.
	/// </summary>
	public float subScale;
	
	/// <summary>
	/// 判定用　Prefabに含む
	/// </summary>
	public UIPanel judgePanel;
	public UISprite judgePanelSprite;
	/// <summary>
	/// Its spriteName is swapped after each judgement: Perfect and Great share one name, while Poor
	/// and Bad each have their own.
	/// </summary>
	public UISprite touchActionButtonSprite;
	
	/// <summary>
	/// Effect objects that are not cloned; their Animation component replays the matching clip in
	/// place on each judgement.
	/// </summary>
	public GameObject perfectEffect;
	public GameObject greatEffect;
	public GameObject poorEffect;
	public GameObject badEffect;
	
	/// <summary>
	/// While true, Update neither shrinks the ring nor checks for a timeout, and TouchButton
	/// ignores touches.
	/// </summary>
	private bool isWait;
	
	// Use this for initialization
	void Start () 
	{
		// With the help option on, the ring holds still until WaitCoroutine clears the flag six
		// seconds later.
		if (GlobalData.optionData.isHelp)
		{
			isWait = true;
		}
		else
		{
			isWait = false;
		}
	}
	
	IEnumerator WaitCoroutine()
    {
		yield return new WaitForSeconds(6.0f);
		isWait = false;
		StopCoroutine("WaitCoroutine");
	}
	
	IEnumerator ShortWaitCoroutine()
    {
		yield return new WaitForSeconds(0.5f);
		isWait = false;
		StopCoroutine("ShortWaitCoroutine");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// A coroutine is started on every frame; while waiting, the earliest one to finish its six
		// seconds clears isWait.
		if (isWait)
		{
			StartCoroutine("WaitCoroutine");
		}
		else
		{
			StartCoroutine("ShortWaitCoroutine");
		}
		
		// The static HitAction.isStop flag pauses both shrinking and touch judging.
		if (!isWait && !HitAction.isStop)
		{
			// At or below the mode's minimum enemy HP, or at or above its maximum tension, the
			// rate is zeroed so the ring stops shrinking. TouchButton draws a new rate afterwards,
			// but the next frame zeroes it again while the condition holds.
			if (HitAction.enemyHp <= (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMinHp : Consts.NormalModeNormalEnemyMinHp))
			{
				scaleRange = 0;
			}
			if (HitAction.tension >= (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMaxTension : Consts.NormalModeNormalEnemyMaxTension))
			{
				scaleRange = 0;
			}
			
			subScale = scaleRange * Time.deltaTime;
			//localScaleをだんだん小さくしていく
			transform.localScale = new Vector2(transform.localScale.x - subScale, transform.localScale.y - subScale);
			// Timeout: a ring that shrinks to zero or below is judged Bad. It adds the mode's Bad
			// tension with no sound or vibration, then restarts at full size with a new random
			// rate.
			if (transform.localScale.x <= 0)
			{
				HitAction.tension += (GlobalData.optionData.isHardMode ? Consts.HardModeBadJudgeAddTension : Consts.NormalModeBadJudgeAddTension);
				// The clone is parented under the UIAnchor found above the template and copies its
				// position and scale. It plays the judge clip and gets AnimationFinishDestroy, so
				// it removes itself once no clip is playing.
				UIPanel judge = Instantiate (judgePanel) as UIPanel;
				judge.transform.parent = judgePanel.gameObject.GetComponentInParent<UIAnchor>().transform;
				judge.transform.position = judgePanel.transform.position;
				judge.transform.localScale = judgePanel.transform.localScale;
				judge.animation.Play("HitActionJudgeBad");
				judge.gameObject.AddComponent<AnimationFinishDestroy>();
				badEffect.animation.Play("HA_Bad_effect");
				touchActionButtonSprite.spriteName = "ui_timing_under_06";
				transform.localScale = new Vector2(localScaleDefault, localScaleDefault);
				scaleRange = Random.Range(scaleRangeMin,scaleRangeMax);
			}
		}
	}
	
	/// <summary>
	/// Judges a touch by the ring's current x scale. Branches are tried in the order Perfect,
	/// Great, Poor, Bad, and the first match wins.
	/// </summary>
	void TouchButton()
	{
		if (!isWait && !HitAction.isStop)
		{
			float value = transform.localScale.x;
			
			//Perfect
			if (value >= (GlobalData.optionData.isHardMode ? Consts.HardModePerfectJudgeMin : Consts.NormalModePerfectJudgeMin) && value <= (GlobalData.optionData.isHardMode ? Consts.HardModePerfectJudgeMax : Consts.NormalModePerfectJudgeMax))
			{
				HitAction.enemyHp -= (GlobalData.optionData.isHardMode ? Consts.HardModePerfectJudgeSubHp : Consts.NormalModePerfectJudgeSubHp);
				SoundManager.Instance.PlaySE((int)Enums.SoundListSE.HitPerfect);
				
				UIPanel judge = Instantiate (judgePanel) as UIPanel;
				judge.transform.parent = judgePanel.gameObject.GetComponentInParent<UIAnchor>().transform;
				judge.transform.position = judgePanel.transform.position;
				judge.transform.localScale = judgePanel.transform.localScale;
				judge.animation.Play("HitActionJudgePerfect");
				judge.gameObject.AddComponent<AnimationFinishDestroy>();
				perfectEffect.animation.Play("HA_Perfect_effect");
				touchActionButtonSprite.spriteName = "ui_timing_under_05";
				
				if (GlobalData.optionData.isVibration)
				{
					Handheld.Vibrate();
				}
			}
			//Great
			else if ((value >= (GlobalData.optionData.isHardMode ? Consts.HardModeGreatJudge1Min : Consts.NormalModeGreatJudge1Min) && value < (GlobalData.optionData.isHardMode ? Consts.HardModeGreatJudge1Max : Consts.NormalModeGreatJudge1Max)) || 
				(value > (GlobalData.optionData.isHardMode ? Consts.HardModeGreatJudge2Min : Consts.NormalModeGreatJudge2Min) && value <= (GlobalData.optionData.isHardMode ? Consts.HardModeGreatJudge2Max : Consts.NormalModeGreatJudge2Max)))
			{
				// Great matches either of two windows, with strict bounds at Great1Max and
				// Great2Min. It both takes HP and adds tension.
				HitAction.enemyHp -= (GlobalData.optionData.isHardMode ? Consts.HardModeGreatJudgeSubHp : Consts.NormalModeGreatJudgeSubHp);
				HitAction.tension += (GlobalData.optionData.isHardMode ? Consts.HardModeGreatJudgeAddTension : Consts.NormalModeGreatJudgeAddTension);
				SoundManager.Instance.PlaySE((int)Enums.SoundListSE.HitGreat);
				
				UIPanel judge = Instantiate (judgePanel) as UIPanel;
				judge.transform.parent = judgePanel.gameObject.GetComponentInParent<UIAnchor>().transform;
				judge.transform.position = judgePanel.transform.position;
				judge.transform.localScale = judgePanel.transform.localScale;
				judge.animation.Play("HitActionJudgeGreat");
				judge.gameObject.AddComponent<AnimationFinishDestroy>();
				greatEffect.animation.Play("HA_Great_effect");
				touchActionButtonSprite.spriteName = "ui_timing_under_05";
				
				if (GlobalData.optionData.isVibration)
				{
					Handheld.Vibrate();
				}
			}
			//Poor
			else if ((value >= (GlobalData.optionData.isHardMode ? Consts.HardModePoorJudge1Min : Consts.NormalModePoorJudge1Min) && value < (GlobalData.optionData.isHardMode ? Consts.HardModePoorJudge1Max : Consts.NormalModePoorJudge1Max)) || 
				(value > (GlobalData.optionData.isHardMode ? Consts.HardModePoorJudge2Min : Consts.NormalModePoorJudge2Min) && value <= (GlobalData.optionData.isHardMode ? Consts.HardModePoorJudge2Max : Consts.NormalModePoorJudge2Max)))
			{
				// Poor subtracts zero HP in both modes, so it only adds tension.
				HitAction.enemyHp -= (GlobalData.optionData.isHardMode ? 0.0f : 0.0f);
				HitAction.tension += (GlobalData.optionData.isHardMode ? Consts.HardModePoorJudgeAddTension : Consts.NormalModePoorJudgeAddTension);
				SoundManager.Instance.PlaySE((int)Enums.SoundListSE.HitPoor);
				
				UIPanel judge = Instantiate (judgePanel) as UIPanel;
				judge.transform.parent = judgePanel.gameObject.GetComponentInParent<UIAnchor>().transform;
				judge.transform.position = judgePanel.transform.position;
				judge.transform.localScale = judgePanel.transform.localScale;
				judge.animation.Play("HitActionJudgePoor");
				judge.gameObject.AddComponent<AnimationFinishDestroy>();
				poorEffect.animation.Play("HA_Poor_effect");
				touchActionButtonSprite.spriteName = "ui_timing_under_12";
				
				if (GlobalData.optionData.isVibration)
				{
					Handheld.Vibrate();
				}
			}
			//Bad
			else if (value < (GlobalData.optionData.isHardMode ? Consts.HardModeBadJudgeMin : Consts.NormalModeBadJudgeMin) || value > (GlobalData.optionData.isHardMode ? Consts.HardModeBadJudgeMax : Consts.NormalModeBadJudgeMax))
			{
				// A touch outside the Bad limits only adds tension and never vibrates. A scale
				// that falls in no window changes neither HP nor tension, but it still reaches the
				// reset below.
				HitAction.tension += (GlobalData.optionData.isHardMode ? Consts.HardModeBadJudgeAddTension : Consts.NormalModeBadJudgeAddTension);
				SoundManager.Instance.PlaySE((int)Enums.SoundListSE.HitBad);
				
				UIPanel judge = Instantiate (judgePanel) as UIPanel;
				judge.transform.parent = judgePanel.gameObject.GetComponentInParent<UIAnchor>().transform;
				judge.transform.position = judgePanel.transform.position;
				judge.transform.localScale = judgePanel.transform.localScale;
				judge.animation.Play("HitActionJudgeBad");
				judge.gameObject.AddComponent<AnimationFinishDestroy>();
				badEffect.animation.Play("HA_Bad_effect");
				touchActionButtonSprite.spriteName = "ui_timing_under_06";
			}
			
			// The ring is refilled only while enemy HP differs from the mode's minimum; at exactly
			// the minimum it keeps its current size. A new random rate is drawn either way.
			if (HitAction.enemyHp != (GlobalData.optionData.isHardMode ? Consts.HardModeNormalEnemyMinHp : Consts.NormalModeNormalEnemyMinHp))
			{
				transform.localScale = new Vector2(localScaleDefault, localScaleDefault);
			}
			scaleRange = Random.Range(scaleRangeMin,scaleRangeMax);
		}
	}
}
