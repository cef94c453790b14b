/*
 * Runs a full-screen transition that covers the effect area in black and then uncovers it, using
 * one of several patterns. Start sets the pattern, the total time and a callback. Update advances
 * the elapsed time. Draw paints the cover for that time and then calls _Update, which fires
 * OnPreEffectFinish once at halfway and OnPostEffectFinish when the time runs out. Unless End is
 * called, the effect ends only through Draw, so Draw must run each frame or the callbacks never
 * fire.
 */
using UnityEngine;

/**
 * 画面エフェクト管理クラス
 */
public class ScreenEffectManager
{
	/**
	 * 時間計測用timeScaleの値
	 */
	private const float TimeSpeedMax = 0.1f;

	/**
	 * エフェクト中かどうか
	 */
	private static bool isEffect;


	/**
	 * エフェクト中かどうか
	 */
	private static bool isEffectPause;

	/**
	 * エフェクト時間
	 */
	private static float effectTimeNow;

	/**
	 * エフェクト時間
	 */
	private static float effectTimeMax;

	/**
	 * タイプ
	 */
	private static TYPE _type = TYPE.NULL;


	public delegate void OnPreEffectFinishHandler();
	private static OnPreEffectFinishHandler OnPreEffectFinish;

	public delegate void OnPostEffectFinishHandler();
	public static OnPostEffectFinishHandler OnPostEffectFinish;

	/**
	 * テクスチャ
	 */
	private static Texture2D texBlack;

	/**
	 * 初期化
	 */
	private static bool isInit;

	/**
	 * エフェクト範囲矩形
	 */
	private static Rect effectAreaRect;

	/**
	 * 初期化
	 */
	public static void Init()
	{
		if (isInit)
		{
			return;
		}

		texBlack = TextureHelper.CreateColorTexture(new Color(0, 0, 0, 1));

		ResetEffectArea();

		isInit = true;
	}

	/**
	 * 解放
	 */
	public static void Release()
	{
		if (!isInit)
		{
			return;
		}

		Object.Destroy(texBlack);
		texBlack = null;

		isInit = false;
	}

	/**
	 * 更新
	 */
	public static void Update()
	{
		if (isEffect && !isEffectPause)
		{
			// Caps each step at TimeSpeedMax, so a long frame such as a 0.5 s stall moves the
			// effect by only 0.1 s and cannot jump past the dark midpoint.
			effectTimeNow += Mathf.Min(Time.deltaTime, TimeSpeedMax);
		}
	}

	/**
	 *更新
	 */
	private static void _Update()
	{
		if (isEffect && !isEffectPause)
		{
			//----------------------------
			// effectTimeMax*0.5fより大きい
			// =前のエフェクトが終わった
			//------------------------------
			if (effectTimeNow > effectTimeMax * 0.5f
			 && OnPreEffectFinish != null)
			{
				// Pins the time to exactly half, which makes every pattern in Draw take its
				// solid-black branch on the next frame. The pin happens only when a callback is
				// set; otherwise the solid branch runs only if the time lands exactly on half.
				effectTimeNow = effectTimeMax * 0.5f;
				//----------------------------
				// イベントを送信し
				// イベントの参照をなくす
				//------------------------------
				// Cleared before the call so it fires once, and a handler that calls Start again
				// keeps the new one.
				OnPreEffectFinishHandler onPreEffectFinish = OnPreEffectFinish;
				OnPreEffectFinish = null;
				onPreEffectFinish();
			}
			if (effectTimeNow > effectTimeMax)
			{
				effectTimeNow = effectTimeMax;
				isEffect = false;
				
				//----------------------------
				// イベントを送信し
				// イベントの参照をなくす
				//------------------------------
				if (OnPostEffectFinish != null)
				{
					// Cleared before the call so it fires once. It must be assigned again before
					// each effect that needs it, which the handler itself may do.
					OnPostEffectFinishHandler onPostEffectFinish = OnPostEffectFinish;
					OnPostEffectFinish = null;
					onPostEffectFinish();
				}

			}
		}
	}

	/**
	 * 描画
	 */
	public static void Draw()
	{
		if (isEffect)
		{
			Rect screenRect = GlobalData.GetScreenAreaRect();
			
			// ボタン反応しない領域を表示
			GUIHelper.Button(screenRect);
			
			if (_type == TYPE.FADE)
			{
				if (effectTimeNow == effectTimeMax * 0.5f)
				{
					GUIHelper.DrawTexture(effectAreaRect, texBlack);
				}
				else
				{
					float alpha = 0;
					
					if (effectTimeNow <= effectTimeMax * 0.5f)
					{
						// Alpha rises linearly over the first half and falls over the second.
						// Example: with a total of 1.0 s, both 0.25 s and 0.75 s elapsed give
						// alpha 0.5.
						alpha = effectTimeNow / (effectTimeMax * 0.5f);
					}
					else
					{
						alpha = (effectTimeMax - effectTimeNow) / (effectTimeMax * 0.5f);
					}
					
					GUIHelper.FillRect(effectAreaRect, new Color(0, 0, 0, alpha));
				}
			}
			else if (_type == TYPE.STRIPE)
			{
				if (effectTimeNow == effectTimeMax * 0.5f)
				{
					GUIHelper.DrawTexture(effectAreaRect, texBlack);
				}
				else
				{
					float stripeWidth = 30;
					
					for (float x = effectAreaRect.xMin; x < effectAreaRect.xMax; x += stripeWidth)
					{
						float sizeDiff = 0;
						float sizeDiffMax = stripeWidth / 2;
						
						if (effectTimeNow <= effectTimeMax * 0.5f)
						{
							// Each 30-pixel column is inset by sizeDiff on both sides, from 15 at
							// the start (width 0) to 0 at halfway (width 30), then back. Example:
							// a total of 1.0 s at 0.25 s gives an inset of 7.5 and a 15-pixel bar
							// centred in its column. BORDERLINE does the same with rows.
							sizeDiff = sizeDiffMax * (effectTimeMax * 0.5f - effectTimeNow) / (effectTimeMax * 0.5f);
						}
						else
						{
							sizeDiff = sizeDiffMax * (effectTimeNow - effectTimeMax * 0.5f) / (effectTimeMax * 0.5f);
						}
						
						GUIHelper.DrawTexture(new Rect(x + sizeDiff, effectAreaRect.y, stripeWidth - sizeDiff * 2, effectAreaRect.height), texBlack);
					}
				}
			}
			else if (_type == TYPE.BORDERLINE)
			{
				if (effectTimeNow == effectTimeMax * 0.5f)
				{
					GUIHelper.DrawTexture(effectAreaRect, texBlack);
				}
				else
				{
					float stripeHeight = 30;
					
					for (float y = effectAreaRect.yMin; y < effectAreaRect.yMax; y += stripeHeight)
					{
						float sizeDiff = 0;
						float sizeDiffMax = stripeHeight / 2;
						
						if (effectTimeNow <= effectTimeMax * 0.5f)
						{
							sizeDiff = sizeDiffMax * (effectTimeMax * 0.5f - effectTimeNow) / (effectTimeMax * 0.5f);
						}
						else
						{
							sizeDiff = sizeDiffMax * (effectTimeNow - effectTimeMax * 0.5f) / (effectTimeMax * 0.5f);
						}
						
						GUIHelper.DrawTexture(new Rect(effectAreaRect.x, y + sizeDiff, effectAreaRect.width, stripeHeight - sizeDiff * 2), texBlack);
					}
				}
			}
			else if (_type == TYPE.BLOCK001)
			{
				if (effectTimeNow == effectTimeMax * 0.5f)
				{
					GUIHelper.DrawTexture(effectAreaRect, texBlack);
				}
				else
				{
					float blockWidth = 40;
					float blockHeight = 40;
					
					for (float y = effectAreaRect.yMin; y < effectAreaRect.yMax; y += blockHeight)
					{
						for (float x = effectAreaRect.xMin; x < effectAreaRect.xMax; x += blockWidth)
						{
							float sizeDiff = 0;
							float sizeDiffMax = Mathf.Min(blockWidth, blockHeight) / 2;
							
							if (effectTimeNow <= effectTimeMax * 0.5f)
							{
								sizeDiff = sizeDiffMax * (effectTimeMax * 0.5f - effectTimeNow) / (effectTimeMax * 0.5f);
							}
							else
							{
								sizeDiff = sizeDiffMax * (effectTimeNow - effectTimeMax * 0.5f) / (effectTimeMax * 0.5f);
							}
							
							// 40x40 blocks all grow from their centres at the same rate, with the
							// inset going from 20 down to 0.
							GUIHelper.DrawTexture(new Rect(x + sizeDiff, y + sizeDiff, blockWidth - sizeDiff * 2, blockHeight - sizeDiff * 2), texBlack);
						}
					}
				}
			}
			else if (_type == TYPE.BLOCK002)
			{
				if (effectTimeNow == effectTimeMax * 0.5f)
				{
					GUIHelper.DrawTexture(effectAreaRect, texBlack);
				}
				else
				{
					float blockWidth = 40;
					float blockHeight = 40;
					
					// 全部の所要時間を2にしたときに、ブロック単位での演出が始まる時間の割合
					float ratioStart = 0.15f;
					
					//黒塗り面積の 1サイクルあたりの 全体時間に対する 割合。
					float noOffsetAlpha = 0f;
					
					if (effectTimeNow <= effectTimeMax * 0.5f)
					{
						// A shared offset that is 1 at the start, 0 at 15% of the total time and
						// about -2.33 at halfway. In the second half it starts at 0 and rises.
						noOffsetAlpha = effectTimeMax * ratioStart - effectTimeNow;
						noOffsetAlpha /= (effectTimeMax * ratioStart);
					}
					else
					{
						noOffsetAlpha = -effectTimeMax * 0.5f + effectTimeNow;
						noOffsetAlpha /= (effectTimeMax * ratioStart);
					}
					
					for (float y = effectAreaRect.yMin; y < effectAreaRect.yMax; y += blockHeight)
					{
						for (float x = effectAreaRect.xMin; x < effectAreaRect.xMax; x += blockWidth)
						{
							// posNo grows from 0 at the top left to about 2 at the bottom right.
							// It uses the full screen size even when the effect area is smaller.
							float posNo = y / screenRect.height + x / screenRect.width;
							
							float blockAlpha = 0f;
							
							if (effectTimeNow <= effectTimeMax * 0.5f)
							{
								blockAlpha = noOffsetAlpha + posNo;
							}
							else
							{
								blockAlpha = noOffsetAlpha - posNo;
							}
							
							// Clamped to 0..1, then used as an inset of up to 20 pixels. In the
							// first half, a block with posNo p turns fully black when the time
							// reaches 0.15 × total × (1 + p), so black sweeps from the top left.
							// In the second half the top-left blocks open first. Example: a total
							// of 2 s at 0.6 s gives offset -1, so posNo 0.5 is solid and posNo 1.5
							// is a 20x20 square.
							blockAlpha = Mathf.Min(Mathf.Max(blockAlpha, 0.0f), 1.0f);
							
							float sizeDiffMax = Mathf.Min(blockWidth, blockHeight) / 2;
							
							float size = blockAlpha * sizeDiffMax;
							
							GUIHelper.DrawTexture(new Rect(x + size, y + size, blockWidth - size * 2, blockHeight - size * 2), texBlack);
						}
					}
				}
			}
		}

		_Update();
	}

	/**
	 * エフェクト中かどうかを返す
	 */
	public static bool IsEffect()
	{
		return isEffect;
	}

	/**
	 * エフェクト中かどうか設定
	 */
	public static void SetIsEffectPause(bool isPause)
	{
		// While paused, Update stops the clock and _Update fires nothing, but Draw keeps painting
		// the current frame of the pattern.
		isEffectPause = isPause;
	}

	/**
	 * エフェクト開始
	 * @time エフェクトの時間。半分は暗くなる時間、残りの半分は明るくなる時間
	 * @onPreEffectFinish 前のエフェクトが終わったときのイベント
	 */
	public static void Start(TYPE type,float effectTime, OnPreEffectFinishHandler onPreEffectFinish)
	{
		_type = type;
		isEffect = true;
		isEffectPause = false;

		effectTimeNow = 0;
		effectTimeMax = effectTime;
		// Replaces any pending pre-finish callback. OnPostEffectFinish is not touched here and
		// must be assigned separately.
		OnPreEffectFinish = onPreEffectFinish;
	}

	/**
	 * エフェクト終了
	 */
	public static void End()
	{
		// Stops drawing at once without firing either callback. Both stay assigned, so
		// OnPostEffectFinish still fires when a later effect finishes.
		isEffect = false;
	}

	/**
	 * エフェクト範囲を設定
	 */
	public static void SetEffectArea(Rect rect)
	{
		effectAreaRect = rect;
	}

	/**
	 * エフェクト範囲を全画面に設定
	 */
	public static void ResetEffectArea()
	{
		SetEffectArea(GlobalData.GetScreenAreaRect());
	}

	/**
	 * 画面エフェクトの種類
	 */
	public enum TYPE
	{
		NULL = -1,
		/// <summary>
		/// Start has the same value, 0, as FADE, and End takes the value after BLOCK002, so neither
		/// is a separate pattern.
		/// </summary>
		Start = 0,

		/// <summary>
		/// 徐々に暗くなり、徐々に明るくなる。
		/// </summary>
		FADE = 0,
		/// <summary>
		/// しましまで表示。
		/// </summary>
		STRIPE,       /// <summary>
		              /// しましまで表示。
		              /// </summary>
		BORDERLINE,
		/// <summary>
		/// 黒塗りが全体的に横切りながら消れて黒が塗られていく。
		/// </summary>
		BLOCK001,
		/// <summary>
		/// 黒塗りが波のように消れて黒が塗られていく。
		/// </summary>
		BLOCK002,
		End,
	}
}
