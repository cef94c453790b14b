/*
 * Tracks which scene mode's textures are loaded and switches modes through the Init coroutine,
 * whose body runs only when it is iterated. Init ignores a request for the current mode. Otherwise
 * it releases the previous mode's data, loads the common textures once through
 * CommonTextureManager, then runs garbage collection and Resources.UnloadUnusedAssets. isLoading
 * is true while Init runs. Release frees everything, including the common textures, and resets the
 * mode to Null so that the next Init loads again.
 */
using System.Collections;

/// <summary>
/// テクスチャマネージャー
/// </summary>
public class TextureManager
{
	//--------------------------------------------------------------------------------
	/// <summary>
	///	モード
	/// </summary>
	//--------------------------------------------------------------------------------
	public enum Mode
	{
		Null		,	// なし
		Logo		,	// ロゴ
		Title		,	// タイトル
		AreaSelect	,	// エリア選択
		AreaAction	,	// エリア演出
		Main		,	// メイン
		HitAction	,	// カード演出
		Result		,	// リザルト
		Library		,	// 図鑑
		Credit		,	// クレジット
	}
	
	private static Mode _mode = Mode.Null ;
	
	private static bool isCommonTexture ;
	// 読み込み中
	private static bool _isLoading ;
	// 読み込み中
	public static bool isLoading {get{return _isLoading;}}
	
	//--------------------------------------------------------------------------------
	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="mode">モード</param>
	//--------------------------------------------------------------------------------
	public static IEnumerator Init( Mode mode )
	{
		// Because _mode starts at Null, a first Init with Mode.Null returns here without unloading
		// anything.
		if(_mode==mode){
			// 初期化済み
			yield break;
		}

		_mode = mode;
		_isLoading = true;
		_Release();
		// Switching to Null only unloads unused assets and skips the common texture load.
		if (Mode.Null == mode)
		{
			UnityEngine.Resources.UnloadUnusedAssets();
			_isLoading = false;
			
			yield break;
		}

		// 共通のテクスチャロード(初回のみ)
		if(!isCommonTexture){
			// Release clears this flag, so the common load runs once after each Release.
			isCommonTexture = true;
			CommonTextureManager.Init();
		}

		if (Mode.Logo == mode)
		{
		}
		else if (Mode.Title == mode)
		{
		}
		else if (Mode.AreaSelect == mode)
		{
		}
		else if (Mode.AreaAction == mode)
		{
		}
		else if (Mode.Main == mode)
		{
		}
		else if (Mode.HitAction == mode)
		{
		}
		else if (Mode.Result == mode)
		{
		}
		else if (Mode.Library == mode)
		{
		}
		else if (Mode.Credit == mode)
		{
		}

		System.GC.Collect();
		UnityEngine.Resources.UnloadUnusedAssets();

		_isLoading = false;
	}

	//--------------------------------------------------------------------------------
	/// <summary>
	/// 初期化済みのものを解放
	/// </summary>
	//--------------------------------------------------------------------------------
	public static void Release()
	{
		// Clears the common flag and resets _mode, so any following Init passes the repeated-mode
		// check and loads again.
		CommonTextureManager.Release();
		isCommonTexture = false;
		
		_Release();
		_mode = Mode.Null;
		
		System.GC.Collect();
		UnityEngine.Resources.UnloadUnusedAssets();
	}
	
	//--------------------------------------------------------------------------------
	/// <summary>
	/// 初期化済みのものを解放
	/// </summary>
	//--------------------------------------------------------------------------------
	private static void _Release()
	{
	}
}
