using UnityEngine;

/**
 * カードのローディング表示
 */
public class NowloadingCard {

	/**
	 * 横幅
	 */
	public const float Width = 22;

	/**
	 * 縦幅
	 */
	public const float Height = 22;
	/// <summary>
	/// Rotation angle in degrees, shared by every card icon so all of them spin in step.
	/// </summary>
	static float count=0;
	/**
	 * アイコン画像
	 */
	private static Texture2D imageIcon;

	/**
	 * 初期化
	 */
	private static bool isInit;

	/**
	 * 初期化
	 */
	public static void Init()
	{


		// Loading happens only once until Release clears isInit.
		if (isInit)
		{
			return;
		}

		isInit = true;

	
		imageIcon = (Texture2D)Resources.Load("Effect/nowloading_icon");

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

		isInit = false;

		imageIcon = null;
	}

	/**
	 * 更新
	 */
	public static void Update()
	{
		// 10 degrees per call gives one turn every 36 calls. The speed follows the call rate, not
		// elapsed time.
		count += 10f;
		count %= 360f;


	}

	/**
	 * 描画
	 * @param baseX 基準座標X
	 * @param baseY 基準座標Y
	 * @param color 色
	 */
	public static void Draw(float baseX, float baseY, Color color)
	{


		Texture2D tex = imageIcon;

		// Draw before Init, or after Release, only logs and draws nothing.
		if (tex == (Texture2D)null)
		{
			DebugUtils.Log("tex is null");
			return;
		}

		float tmpBaseX = baseX;
		float tmpBaseY = baseY;


		GUIHelper.DrawTextureRotate(new Rect(tmpBaseX, tmpBaseY, Width, Height),tex, count, new Vector2(tmpBaseX+Width/2,tmpBaseY+Height/2), color);

	}

	/**
	 * 描画
	 * @param baseX 基準座標X
	 * @param baseY 基準座標Y
	 */
	public static void Draw(float baseX, float baseY)
	{
		Draw(baseX, baseY, Color.white);
	}

	/**
	 * センター寄せ表示
	 * @param baseX 基準となる中央 X座標
	 * @param baseY 基準となる中央 Y座標
	 * @param baseW 基準となる中央からの 横幅
	 * @param baseH 基準となる中央からの 縦幅
	 */
	public static void DrawCenter(float baseX, float baseY, float baseW = 0, float baseH = 0)
	{
		if (baseW != 0 || baseH != 0)
		{
			Draw(baseX - (baseW / 2), baseY - (baseH / 2), Color.white);
		}
		else
		{
			// 11 is half of Width and Height (22), so the icon is centred on baseX, baseY.
			Draw(baseX - 11, baseY - 11, Color.white);
		}
	}
}
