/*
 * Full-screen loading display with a centred logo, a "NowLoading" text in the bottom-right corner
 * and a spinning icon beside it. Init loads the textures and creates the text, and SetText lays
 * out the text and icon. Update turns the icon, and Draw paints everything between Play and Stop.
 */
using UnityEngine;

/**
 * ローディング表示管理
 */
public class NowloadingManager
{
	private const int NowLoadingFontSize = 20;

	/**
	 * ローディング文字表示位置
	 */
	private static Vector2 posNowloading;
	
	/**
	 * ロード中アイコン表示位置
	 */
	private static Rect posIcon;
	
	/**
	 * ロード中アイコン回転処理用カウント
	 */
	private static float count;
	
	/**
	 * ローディングロゴ
	 */
	private static Texture2D texLogo;
	
	/**
	 * ローディング中アイコン
	 */
	private static Texture2D texIcon;
	
	/**
	 * Nowloading文字用テクスチャテキスト
	 */
	private static TextureText ttNowLoading;
	
	/**
	 * 初期化
	 */
	private static bool isInit;

	/**
	 * ローディング画面が表示中かどうか
	 */
	private static bool isDisplay = false;

	/**
	 * 初期化する
	 */
	public static void Init()
	{
		if (isInit)
		{
			return;
		}

		Rect screenRect = GlobalData.GetScreenAreaRect();

		ttNowLoading = new TextureText("NowLoading", NowLoadingFontSize, Color.white);
		texLogo = (Texture2D)Resources.Load("Effect/nowloading_logo");
		texIcon = (Texture2D)Resources.Load("Effect/nowloading_icon");

		isInit = true;
	}

	/**
	 * 解放する
	 */
	public static void Release()
	{
		if (!isInit)
		{
			return;
		}

		texLogo = null;
		texIcon = null;
		ttNowLoading.Destroy();

		isInit = false;
	}

	/**
	 * 更新
	 */
	public static void Update()
	{
		// Adds 10 degrees per call, so the icon makes one full turn every 36 Update calls, tied to
		// how often Update runs.
		count += 10.0f;
		count %= 360.0f;


	}

	/**
	 * 描画する
	 */
	public static void Draw()
	{
		// ttNowLoading is used without a null check, so Init must have run before Draw is called
		// while the display is on.
		if (isDisplay)
		{
			Rect screenRect = GlobalData.GetScreenAreaRect();

			// ロゴを表示する
			if (texLogo != null)
			{
				float logoW = TextureHelper.GetTextureWidth(texLogo);
				float logoH = TextureHelper.GetTextureHeight(texLogo);

				// Centres the logo using only the screen rect's width and height, that is,
				// relative to (0,0) and not to screenRect.x or y.
				float logoX = (screenRect.width - logoW) / 2.0f;
				float logoY = (screenRect.height - logoH) / 2.0f;

				GUIHelper.DrawTexture(new Rect(logoX, logoY, logoW, logoH), texLogo);
			}

			// Now Roading文字表示
			ttNowLoading.Draw(posNowloading.x, posNowloading.y);

			// ロード中を表示する
			if (texIcon != null)
			{
				GUIHelper.DrawTextureRotate(posIcon, texIcon, count, new Vector2(posIcon.x + posIcon.width / 2, posIcon.y + posIcon.height / 2), Color.white);
			}
		}
	}

	/**
	 * 表示する
	 */
	public static void Play()
	{
		isDisplay = true;
	}

	/**
	 * 非表示にする
	 */
	public static void Stop()
	{
		isDisplay = false;
	}

	/**
	 * ローディング画面が表示中かどうかを返す
	 */
	public static bool IsPlay()
	{
		return isDisplay;
	}

	/**
	 * テキストを設定
	 */
	public static void SetText()
	{
		Rect screenRect = GlobalData.GetScreenAreaRect();
		string str = "NowLoading";
		Vector2 strSize = ttNowLoading.GetDrawSize();

		// Places the text 20 pixels from the right and bottom edges and the icon 10 pixels to its
		// left, centred on the text line. Example: a 960x640 screen, 150x20 text and a 32x32 icon
		// give the text at (790, 600) and the icon at (748, 594). Both positions stay at zero
		// until this runs.
		posNowloading = new Vector2(screenRect.width - 20 - strSize.x, screenRect.height - 20 - strSize.y);
		posIcon = new Rect(screenRect.width - 20 - strSize.x - 10 - TextureHelper.GetTextureWidth(texIcon),
						   screenRect.height - 20 - strSize.y + (strSize.y - TextureHelper.GetTextureHeight(texIcon)) / 2,
						   TextureHelper.GetTextureWidth(texIcon),
		                   TextureHelper.GetTextureHeight(texIcon));

		ttNowLoading.SetValue(str);
		ttNowLoading.Apply();
	}
}
