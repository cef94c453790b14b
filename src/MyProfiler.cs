/*
 * Debug overlay that shows memory use at the top right of the screen area. The M key toggles it,
 * and both toggling and drawing happen only while URLs.IsDebugFunctionEnable returns true.
 */
using UnityEngine;

/**
 * プロファイラークラス
 */
public static class MyProfiler
{
	/**
	 * メモリ情報を表示するかどうか
	 */
	private static bool isDispUseMemory = false;

	/**
	 * 更新
	 */
	public static void Update()
	{
		if (URLs.IsDebugFunctionEnable() && Input.GetKeyDown(KeyCode.M))
		{
			isDispUseMemory = !isDispUseMemory;
		}
	}

	/**
	 * 描画
	 */
	public static void Draw()
	{
		if (URLs.IsDebugFunctionEnable() && isDispUseMemory)
		{
			// Integer division truncates to whole megabytes: 15,728,639 bytes shows as 14MB. The
			// second label sits 16 pixels lower, matching the font size.
			GUIHelper.LabelOutline(new Vector2(GlobalData.screenPosX + GlobalData.screenWidth, GlobalData.screenPosY), "useHeapSize:" + (Profiler.usedHeapSize / (1024 * 1024)) + "MB", 16, Color.white, Color.black, GUIHelper.TextAlign.Right, false, false);
			GUIHelper.LabelOutline(new Vector2(GlobalData.screenPosX + GlobalData.screenWidth, GlobalData.screenPosY + 16), "GetTotalMemory:" + (System.GC.GetTotalMemory(false) / (1024 * 1024)) + "MB", 16, Color.white, Color.black, GUIHelper.TextAlign.Right, false, false);
		}
	}
}
