/*
 * Queues textures that each play a timed animation: start off-screen or at zero size, move or grow
 * to a centre point, hold there, then leave. AddSlideTexture appends an entry in WAIT. Each Update
 * call moves every entry through START_WAIT, SLIDE_IN, SLIDE_WAIT, SLIDE_OUT, END_WAIT and END,
 * timing each phase with Time.time, and drops entries that have reached END. Each phase turns its
 * progress into one ratio from -1 (before) through 0 (centre) to 1 (after), which GetSlidePos,
 * GetSlideSize and GetSlideAlpha convert into the rectangle and alpha that Draw paints.
 */
using UnityEngine;
using System.Collections;

/**
 * 複数テクスチャスライド管理クラス
 */
public class MultiSlideTextureManager {

	/**
	 * インスタンス
	 */
	private static MultiSlideTextureManager mInstance;

	/**
	 * リスト
	 */
	private ArrayList slideTextureList = new ArrayList();

	/**
	 * コンストラクタ
	 */
	public MultiSlideTextureManager()
	{
	}

	/**
	 * インスタンスを取得
	 */
	public static MultiSlideTextureManager GetInstance()
	{
		// Creates one shared instance on the first call. The constructor is public, so other
		// instances can still exist, each with its own list.
		if (mInstance == null)
		{
			mInstance = new MultiSlideTextureManager();
		}

		return mInstance;
	}

	/**
	 * テクスチャスライド情報を追加
	 */
	public void AddSlideTexture(TYPE type, Texture2D texture, Vector2 posBase, float startWaitTime, float slideInTime, float slideWaitTime, float slideOutTime, float endWaitTime)
	{
		// The starting values use ratio -1, the off-screen or zero-size pose, so the entry holds
		// valid drawing values before its first Update.
		SlideTexture slideTexture = new SlideTexture();
		slideTexture.mode = SlideTexture.MODE.WAIT;
		slideTexture.type = type;
		slideTexture.texture = texture;
		slideTexture.pos = GetSlidePos(type, texture, posBase, -1);
		slideTexture.posBase = posBase;
		slideTexture.size = GetSlideSize(type, texture, -1);
		slideTexture.alpha = GetSlideAlpha(type, -1);
		slideTexture.startWaitTime = startWaitTime;
		slideTexture.slideInTime = slideInTime;
		slideTexture.slideWaitTime = slideWaitTime;
		slideTexture.slideOutTime = slideOutTime;
		slideTexture.endWaitTime = endWaitTime;
		slideTextureList.Add(slideTexture);
	}

	/**
	 * テクスチャスライド処理中数を取得
	 */
	public int GetSlideTextureNum()
	{
		// Counts entries in every phase, including waiting ones that are not drawn, until Update
		// removes them after END.
		return slideTextureList.Count;
	}

	/**
	 * 更新
	 */
	public void Update()
	{
		ArrayList deleteTextureList = new ArrayList();

		// The else-if chain moves each entry forward by at most one phase per call, so every phase
		// lasts at least one frame, even one with zero duration.
		foreach (SlideTexture slideTexture in slideTextureList)
		{
			if (slideTexture.mode == SlideTexture.MODE.WAIT)
			{
				// The first Update after adding only stamps the start time, so the start wait is
				// measured from here and not from AddSlideTexture.
				slideTexture.mode = SlideTexture.MODE.START_WAIT;
				slideTexture.modeStartTime = Time.time;
			}
			else if (slideTexture.mode == SlideTexture.MODE.START_WAIT)
			{
				float ratio = 1;
				// A duration of zero or less leaves ratio at 1, so the phase ends on its first
				// frame instead of dividing by zero, and the same holds in each timed phase.
				// Time.time is scaled time, so a timeScale of 0 holds every entry where it is.
				if (slideTexture.startWaitTime > 0)
				{
					ratio = (Time.time - slideTexture.modeStartTime) / slideTexture.startWaitTime;
				}

				if (ratio >= 1)
				{
					slideTexture.mode = SlideTexture.MODE.SLIDE_IN;
					slideTexture.modeStartTime = Time.time;
				}

				slideTexture.pos = GetSlidePos(slideTexture.type, slideTexture.texture, slideTexture.posBase, -1);
				slideTexture.size = GetSlideSize(slideTexture.type, slideTexture.texture, -1);
				slideTexture.alpha = GetSlideAlpha(slideTexture.type, -1);
			}
			else if (slideTexture.mode == SlideTexture.MODE.SLIDE_IN)
			{
				float ratio = 1;
				if (slideTexture.slideInTime > 0)
				{
					ratio = (Time.time - slideTexture.modeStartTime) / slideTexture.slideInTime;
				}

				if (ratio >= 1)
				{
					slideTexture.mode = SlideTexture.MODE.SLIDE_WAIT;
					slideTexture.modeStartTime = Time.time;
				}
				else
				{
					// Maps progress 0..1 onto the pose -1..0. Example: slideInTime 0.4 with 0.1 s
					// elapsed gives ratio 0.25 and pose -0.75. On the frame this phase ends, the
					// values are left as they were, and SLIDE_WAIT sets the centre pose on the
					// next call.
					slideTexture.pos = GetSlidePos(slideTexture.type, slideTexture.texture, slideTexture.posBase, -1 + ratio);
					slideTexture.size = GetSlideSize(slideTexture.type, slideTexture.texture, -1 + ratio);
					slideTexture.alpha = GetSlideAlpha(slideTexture.type, -1 + ratio);
				}
			}
			else if (slideTexture.mode == SlideTexture.MODE.SLIDE_WAIT)
			{
				float ratio = 1;
				if (slideTexture.slideWaitTime > 0)
				{
					ratio = (Time.time - slideTexture.modeStartTime) / slideTexture.slideWaitTime;
				}

				if (ratio >= 1)
				{
					slideTexture.mode = SlideTexture.MODE.SLIDE_OUT;
					slideTexture.modeStartTime = Time.time;
				}

				slideTexture.pos = GetSlidePos(slideTexture.type, slideTexture.texture, slideTexture.posBase, 0);
				slideTexture.size = GetSlideSize(slideTexture.type, slideTexture.texture, 0);
				slideTexture.alpha = GetSlideAlpha(slideTexture.type, 0);
			}
			else if (slideTexture.mode == SlideTexture.MODE.SLIDE_OUT)
			{
				float ratio = 1;
				if (slideTexture.slideOutTime > 0)
				{
					ratio = (Time.time - slideTexture.modeStartTime) / slideTexture.slideOutTime;
				}

				if (ratio >= 1)
				{
					slideTexture.mode = SlideTexture.MODE.END_WAIT;
					slideTexture.modeStartTime = Time.time;
				}
				else
				{
					slideTexture.pos = GetSlidePos(slideTexture.type, slideTexture.texture, slideTexture.posBase, ratio);
					slideTexture.size = GetSlideSize(slideTexture.type, slideTexture.texture, ratio);
					slideTexture.alpha = GetSlideAlpha(slideTexture.type, ratio);
				}
			}
			else if (slideTexture.mode == SlideTexture.MODE.END_WAIT)
			{
				float ratio = 1;
				if (slideTexture.endWaitTime > 0)
				{
					ratio = (Time.time - slideTexture.modeStartTime) / slideTexture.endWaitTime;
				}

				if (ratio >= 1)
				{
					slideTexture.mode = SlideTexture.MODE.END;
					slideTexture.modeStartTime = Time.time;
				}

				slideTexture.pos = GetSlidePos(slideTexture.type, slideTexture.texture, slideTexture.posBase, 1);
				slideTexture.size = GetSlideSize(slideTexture.type, slideTexture.texture, 1);
				slideTexture.alpha = GetSlideAlpha(slideTexture.type, 1);
			}
			else if (slideTexture.mode == SlideTexture.MODE.END)
			{
				// Entries are collected here and removed after the loop, because removing from an
				// ArrayList while foreach walks it throws InvalidOperationException.
				deleteTextureList.Add(slideTexture);
			}
		}

		while (deleteTextureList.Count > 0)
		{
			SlideTexture slideTexture = (SlideTexture)deleteTextureList[0];
			deleteTextureList.RemoveAt(0);
			slideTextureList.Remove(slideTexture);
		}
	}

	/**
	 * 描画
	 */
	public void Draw()
	{
		foreach (SlideTexture slideTexture in slideTextureList)
		{
			// Relies on the declaration order of MODE. Only SLIDE_IN, SLIDE_WAIT and SLIDE_OUT lie
			// between the bounds, so entries in START_WAIT and END_WAIT are never drawn.
			if (SlideTexture.MODE.SLIDE_IN <= slideTexture.mode && slideTexture.mode <= SlideTexture.MODE.SLIDE_OUT)
			{
				slideTexture.Draw();
			}
		}
	}

	/**
	 * スライド描画位置取得
	 * ratio -1(開始前)～0(スライド中心)～1(終了後)
	 */
	private Vector2 GetSlidePos(TYPE type, Texture2D texture, Vector2 posBase, float ratio)
	{
		float posX = 0;
		float posY = 0;

		if (type == TYPE.LEFT_TO_RIGHT)
		{
			if (ratio < 0)
			{
				// Texture width is an int, so the half width uses integer division. Example: width
				// 100, posBase.x 400 and Screen.width 800 give a left edge of -100 at ratio -1,
				// 125 at -0.5, 350 at 0 (centred on posBase) and 800 at 1 (just past the right
				// side).
				posX = (-texture.width / 2) + posBase.x + ((posBase.x - (-texture.width / 2)) * ratio);
			}
			else
			{
				posX = (-texture.width / 2) + posBase.x + ((Screen.width + (texture.width / 2) - posBase.x) * ratio);
			}

			posY = (-texture.height / 2) + posBase.y;
		}
		else if (type == TYPE.RIGHT_TO_LEFT)
		{
			if (ratio < 0)
			{
				// Mirror of LEFT_TO_RIGHT: ratio -1 puts the left edge at Screen.width, and ratio
				// 1 puts it at about minus the width.
				posX = (-texture.width / 2) + posBase.x - ((Screen.width + (texture.width / 2) - posBase.x) * ratio);
			}
			else
			{
				posX = (-texture.width / 2) + posBase.x - ((posBase.x - (-texture.width / 2)) * ratio);
			}

			posY = (-texture.height / 2) + posBase.y;
		}
		else if (type == TYPE.TOP_TO_BOTTOM)
		{
			posX = (-texture.width / 2) + posBase.x;

			if (ratio < 0)
			{
				// Same scheme on the vertical axis: the top edge is at about minus the height at
				// -1, centred at 0 and at Screen.height at 1. BOTTOM_TO_TOP below is its mirror.
				posY = (-texture.height / 2) + posBase.y + ((posBase.y - (-texture.height / 2)) * ratio);
			}
			else
			{
				posY = (-texture.height / 2) + posBase.y + ((Screen.height + (texture.height / 2) - posBase.y) * ratio);
			}
		}
		else if (type == TYPE.BOTTOM_TO_TOP)
		{
			posX = (-texture.width / 2) + posBase.x;

			if (ratio < 0)
			{
				posY = (-texture.height / 2) + posBase.y - ((Screen.height + (texture.height / 2) - posBase.y) * ratio);
			}
			else
			{
				posY = (-texture.height / 2) + posBase.y - ((posBase.y - (-texture.height / 2)) * ratio);
			}
		}
		else if (type == TYPE.ALPHA_AND_SIZE_FADE)
		{
			// Centres the scaled size on posBase, so the texture grows and shrinks about that
			// point and not about its corner.
			Vector2 size = this.GetSlideSize(type, texture, ratio);
			posX = (-size.x / 2) + posBase.x;
			posY = (-size.y / 2) + posBase.y;
		}

		return new Vector2(posX, posY);
	}

	/**
	 * スライドサイズ取得
	 * ratio -1(開始前)～0(スライド中心)～1(終了後)
	 */
	private Vector2 GetSlideSize(TYPE type, Texture2D texture, float ratio)
	{
		float sizeX = 0;
		float sizeY = 0;

		// The moving types keep the full texture size at every ratio. A TYPE not listed gets zero
		// size, and GetSlidePos and GetSlideAlpha give it zero too.
		if ((type == TYPE.LEFT_TO_RIGHT) || (type == TYPE.RIGHT_TO_LEFT) || (type == TYPE.TOP_TO_BOTTOM) || (type == TYPE.BOTTOM_TO_TOP))
		{
			sizeX = texture.width;
			sizeY = texture.height;
		}
		else if (type == TYPE.ALPHA_AND_SIZE_FADE)
		{
			if (ratio < 0)
			{
				// Scales by 1 - |ratio|. Example: width 200 at ratio -0.5 or 0.5 gives 100, and ±1
				// gives 0, so the texture vanishes at both ends.
				sizeX = (float)(texture.width * (1 + ratio));
				sizeY = (float)(texture.height * (1 + ratio));
			}
			else
			{
				sizeX = (float)(texture.width * (1 - ratio));
				sizeY = (float)(texture.height * (1 - ratio));
			}
		}

		return new Vector2(sizeX, sizeY);
	}

	/**
	 * スライドアルファ値取得
	 * ratio -1(開始前)～0(スライド中心)～1(終了後)
	 */
	private float GetSlideAlpha(TYPE type, float ratio)
	{
		float alpha = 0;

		if ((type == TYPE.LEFT_TO_RIGHT) || (type == TYPE.RIGHT_TO_LEFT) || (type == TYPE.TOP_TO_BOTTOM) || (type == TYPE.BOTTOM_TO_TOP))
		{
			alpha = 1;
		}
		else if (type == TYPE.ALPHA_AND_SIZE_FADE)
		{
			if (ratio < 0)
			{
				// Alpha follows the same 1 - |ratio| curve as the size and reaches 1 only at the
				// centre pose.
				alpha = 1 + ratio;
			}
			else
			{
				alpha = 1 - ratio;
			}
		}

		return alpha;
	}

	/**
	 * スライドテクスチャ情報
	 */
	private class SlideTexture
	{
		/**
		 * モード
		 */
		public MODE mode;

		/**
		 * 種類
		 */
		public TYPE type;

		/**
		 * テクスチャ
		 */
		public Texture2D texture;

		/**
		 * 描画位置
		 */
		public Vector2 pos;

		/**
		 * 中央描画位置
		 */
		public Vector2 posBase;

		/**
		 * 描画サイズ
		 */
		public Vector2 size;

		/**
		 * アルファ値
		 */
		public float alpha;

		/**
		 * テクスチャが現われるまでの待機時間
		 */
		public float startWaitTime;

		/**
		 * スライドインにかかる時間
		 */
		public float slideInTime;

		/**
		 * スライド中央待機時間
		 */
		public float slideWaitTime;

		/**
		 * スライドアウトにかかる時間
		 */
		public float slideOutTime;

		/**
		 * テクスチャが消えた後の待機時間
		 */
		public float endWaitTime;

		/**
		 * モード開始時間
		 */
		public float modeStartTime;

		/**
		 * 描画
		 */
		public void Draw()
		{
			if (texture != null)
			{
				GUIHelper.DrawTexture(new Rect(pos.x, pos.y, size.x, size.y), texture, alpha);
			}
		}

		/**
		 * モード
		 */
		public enum MODE
		{
			/**
			 * 待機
			 */
			WAIT,

			/**
			 * スタート待機
			 */
			START_WAIT,

			/**
			 * スライドイン
			 */
			SLIDE_IN,

			/**
			 * スライド中央待機
			 */
			SLIDE_WAIT,

			/**
			 * スライドアウト
			 */
			SLIDE_OUT,

			/**
			 * エンド待機
			 */
			END_WAIT,

			/**
			 * 終了
			 */
			END,
		}
	}

	/**
	 * 種類
	 */
	public enum TYPE
	{
		LEFT_TO_RIGHT,
		RIGHT_TO_LEFT,
		TOP_TO_BOTTOM,
		BOTTOM_TO_TOP,
		ALPHA_AND_SIZE_FADE,
	}
}
