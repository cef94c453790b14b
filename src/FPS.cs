using UnityEngine;

public class FPS {
	private const float updateInterval = 0.5f;
	/// <summary>
	/// Sums the frames-per-second reading of each frame; Draw divides this by frames to get an
	/// average.
	/// </summary>
	private static float accum = 0; // FPS accumulated over the interval
	private static int frames = 0; // Frames drawn over the interval
	private static float timeleft; // Left time for current interval
	private static float fps = 0; // FPS of the last completed interval

	// FPS初期化
	public static void Init() {
		// 更新間隔格納変数初期化
		timeleft = updateInterval;
	}

	// FPS算出
	public static void Update() {
		// 更新間隔格納変数更新
		timeleft -= Time.deltaTime;
		// fpsとして格納変数に追加
		accum += Time.timeScale / Time.deltaTime;
		// 何フレーム目かを格納し更新
		++frames;
		// 更新間隔が初期化された場合
		if (timeleft <= 0) {
			// The completed interval's average is kept for Draw before the sums are cleared.
			fps = accum / frames;
			timeleft = updateInterval; // 更新間隔格納変数初期化 
			accum = 0; // fps格納変数初期化
			frames = 0; // 何フレーム目かを格納する変数初期化
		}
	}
	// FPS描画
	public static void Draw(float x, float y, int fontSize, GUIHelper.TextAlign align) {
		// Shows the average of the last completed interval.
		GUIHelper.LabelOutline(new Vector2(x, y), string.Empty + fps.ToString("f2") + " FPS", fontSize, Color.white, Color.black, align, false, false);
	}
}
