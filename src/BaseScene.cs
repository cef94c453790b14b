/*
 * Base Unity scene component that runs the shared GUI frame loop; subclasses fill in the virtual
 * hooks. Awake and Start set up the helper managers. The BaseLoadResources coroutine then waits
 * for TextureManager, finishes the setup and clears the static isLoading flag. While that flag is
 * true, Update and OnGUI run only the screen-effect and now-loading managers. After that, OnGUI
 * draws back to front, and exceptions caught by the log callback are kept in Log and Stacktrace.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BaseScene : MonoBehaviour
{

	/// <summary>
	/// Start sets this to the most recently started scene; OnDestroy leaves it as it is.
	/// </summary>
	private static BaseScene	activeGUI					=	null;
	/// <summary>
	/// Static, so it covers every scene: true from Start until BaseLoadResources reaches its end.
	/// </summary>
	private static bool			isLoading					=	false;

	/// <summary>
	/// These debug toggles are static, so their state carries over to the next scene. Each takes
	/// effect only while URLs.IsDebugFunctionEnable is true.
	/// </summary>
	private static bool			isDispFPS					=	true;
	private static bool			isDispTextureCacheTable		=	false;
	private static ArrayList	dummyTextureList			=	new ArrayList();
	private static bool			isDispNetworkPeerType		=	false;
	private static bool			isDispDownloadTexture		=	false;

	public delegate void	OnScreenEffectFinishHandler();
	/// <summary>
	/// A one-shot callback: _OnScreenEffectFinish calls it once and then sets it to null.
	/// </summary>
	public OnScreenEffectFinishHandler onScreenEffectFinish = null;

	/// <summary>
	/// Makes OnGUI use the common-area rect instead of the full screen rect, and turns CommonBG
	/// updating and drawing on.
	/// </summary>
	public bool		isCommonMenuBG			= true;

	public bool		isDarkScreen			= false;
	public Texture2D texDarkScreen			= null;

	public bool		isNowloadingCenter		= false;
	public bool		isCanDrawDownloadTexture = true;

	/// <summary>
	/// The last exception message and stack trace seen by OnLog, which both logout handlers pass to
	/// the page's UnityErrorHandler.
	/// </summary>
	public static string Log;
	public static string Stacktrace;

	public bool IsNowLoadingCenter()
	{
		return isNowloadingCenter;
	}

	public void StartNowLoadingCenter()
	{
		isDarkScreen = true;
		isNowloadingCenter = true;
	}

	public void EndNowLoadingCenter()
	{
		isDarkScreen = false;
		isNowloadingCenter = false;
	}

	#region GUI内置コールバック
	void Awake()
	{
		WWWTextManager.Init();
		ApplicationHelper.Init();
		SaveAndLoad.Init();

		// Runs before Start, so a subclass can prepare state before any texture loads.
		CommonAreaInitAwake();
		
		// エラーハンドリング
		Application.RegisterLogCallback(this.OnLog);
	}

	private void OnLog(string log, string stacktrace, LogType logType)
	{
		// Only exceptions are recorded, each one overwriting the previous one, and the system
		// cursor is turned back on.
		if (logType == LogType.Exception) {
			DebugUtils.Log("log:" + log + "\nstacktrace:" + stacktrace + "\nlogType:" + logType);
			Screen.showCursor = true;
			Log = log;
			Stacktrace = stacktrace;
		}
	}

	void OnSuccessLogoutOnLogException()
	{
		Application.ExternalCall("UnityErrorHandler", Log, Stacktrace);
	}

	bool OnErrorLogoutOnLogException(string error, WWWTextManager.RequestKind kind)
	{
		Application.ExternalCall("UnityErrorHandler", Log, Stacktrace);
		return false;
	}

	void Start()
	{
		activeGUI = this;
		isLoading = true;

		TextureHelper.Init();	//	最初に呼ばないとFontManagerの設定で落ちる
		GlobalData.InitScreen();

		ScreenEffectManager.Init();


		NowloadingManager.Init();
		texDarkScreen = TextureHelper.CreateColorTexture( Consts.CommonDarkScreenColor );

		StartCoroutine(	BaseLoadResources() );
	}

	IEnumerator BaseLoadResources()
	{
		// common
		if( true == URLs.IsDebugFunctionEnable() )
		{
			FPS.Init();
		}

		StartCoroutine( TextureManager.Init( GetTextureManagerMode() ) );

		// Polled once per frame, so the steps below run only after TextureManager has finished
		// loading.
		while( true == TextureManager.isLoading )
		{
			yield return null;
		}

		if( null != CommonTextureManager.texCursor )
		{
			Screen.showCursor = false;
		}
		else
		{
			Screen.showCursor = true;
		}

		NowloadingCard.Init();
		WindowManager.Init();
		BtnEffectManager.Init();

		BGM.Init();
		SE.Init();

		// These three Init calls also ran in Awake, and they run again here.
		WWWTextManager.Init();
		ApplicationHelper.Init();
		SaveAndLoad.Init();

		CommonBG.Init();

		CommonAreaInit();

		// Yields once, so the loading animation stops on a later frame than the setup above.
		yield return new WaitForSeconds(0.0f);

		NowloadingManager.Stop();

		ScreenEffectManager.OnPostEffectFinish	= this._OnScreenEffectFinish;
		ScreenEffectManager.SetIsEffectPause( false );
		

		isLoading = false;
	}

	void OnDestroy()
	{
		// The dark-screen texture was created in Start and is destroyed here, before the subclass
		// release.
		if( null != texDarkScreen )
		{
			Destroy( texDarkScreen );
			texDarkScreen = null;
		}
		CommonAreaRelease();
	}

	void Update()
	{
		// Called every frame, not only in Start.
		GlobalData.InitScreen();

		if( true == URLs.IsDebugFunctionEnable() )
		{
			FPS.Update();
		}

		InputHelper.Update();

		WWWText.Update();

		NowloadingCard.Update();

		// While loading, only the effects and the now-loading animation advance; the subclass and
		// window updates wait.
		if( true == isLoading )
		{
			ScreenEffectManager.Update();
			NowloadingManager.Update();

			return;
		}

		if( true == isCommonMenuBG )
		{
			CommonBG.Update();
		}

		CommonAreaUpdate();

		WindowManager.Update();
		BtnEffectManager.Update();

		ScreenEffectManager.Update();
		NowloadingManager.Update();
		MyProfiler.Update();

		// デバッグ用 画面表示
		if( true == URLs.IsDebugFunctionEnable() && Input.GetKeyDown(KeyCode.F) )
		{
			isDispFPS = !isDispFPS;
		}
		// Holding D switches the T key from this toggle to the download-list toggle below.
		if( true == URLs.IsDebugFunctionEnable() && false == Input.GetKey(KeyCode.D) && Input.GetKeyDown(KeyCode.T) )
		{
			isDispTextureCacheTable = !isDispTextureCacheTable;
		}
		if( true == URLs.IsDebugFunctionEnable() && Input.GetKeyDown(KeyCode.N) )
		{
			isDispNetworkPeerType = !isDispNetworkPeerType;
		}

		// デバッグ用 機能
		if( true == URLs.IsDebugFunctionEnable() && true == Input.GetKey(KeyCode.D) && Input.GetKeyDown(KeyCode.T) )
		{
			isDispDownloadTexture = !isDispDownloadTexture;
		}
	}

	void OnGUI()
	{
		Rect areaRect;

		if( true == isCommonMenuBG )
		{
			areaRect = GlobalData.GetCommonAreaRect();	//	共通背景を使うとき画面下部にメニューボタンがあるために面積が異なる
		}
		else
		{
			areaRect = GlobalData.GetScreenAreaRect();
		}

		if( true == isLoading )
		{
			ScreenEffectManager.Draw();
			NowloadingManager.Draw();
			DrawMouseCursol();

			return;
		}

		// Buttons are drawn between BeginButton and EndButton; the screen effects, loading marks
		// and debug text come after them, on top.
		GUIHelper.BeginButton();

		if( true == isCommonMenuBG )
		{
			CommonBG.Draw();
		}

		CommonAreaDraw( areaRect );

		PreWindowDraw( GlobalData.GetScreenAreaRect() );

		WindowManager.Draw();
		BtnEffectManager.Draw();

		if( true == isDarkScreen )
		{
			// Drawn over the whole screen area after the windows, so it covers them.
			GUIHelper.Button( GlobalData.GetScreenAreaRect(), texDarkScreen, null, null, false, true, GUIHelper.ButtonEffectType.None );
		}

		if( true == isNowloadingCenter )
		{
			Rect screenAreaRect = GlobalData.GetScreenAreaRect();
			Vector2 screenAreaCenter = screenAreaRect.center;
			
			NowloadingCard.DrawCenter( screenAreaCenter.x, screenAreaCenter.y, 0.0f, 0.0f );
		}

		GUIHelper.EndButton();


		ScreenEffectManager.Draw();
		NowloadingManager.Draw();


		if( true == WWWText.IsExistRequestByUpdate()
		 || false == DownloadTextureManager.IsDownloadFinish() )
		{
			if( false == NowloadingManager.IsPlay() )	//	固定の地点でロードする演出があるときは重ねてロード演出を出さない
			{
				DrawNowLoading();
			}
		}

		ForegroundScreenDraw();

		if( true == URLs.IsDebugFunctionEnable() && true == isDispNetworkPeerType )
		{
			GUIHelper.LabelOutline( new Vector2(0.0f, 0.0f), (string.Empty + Network.peerType), 20, Color.white, Color.black );
		}

		if( true == URLs.IsDebugFunctionEnable() && true == isDispDownloadTexture )
		{
			// posY serves as both the label size and the line step: 20 per row.
			int posY = 20;
			float	plusPosY = 0;
			GUIHelper.LabelOutline( new Vector2(0.0f, plusPosY), ("DLTextureNum:" + DownloadTextureManager.GetUrlNum()), posY, Color.white, Color.black );
			plusPosY += posY;
			GUIHelper.LabelOutline( new Vector2(0.0f, plusPosY), ("DLTextureFinish:" + DownloadTextureManager.IsDownloadFinish()), posY, Color.white, Color.black );
			plusPosY += posY;			

			foreach(  string url in DownloadTextureManager.GetUrlList() )
			{
				Color urlColor = Color.white;
				// Red marks a URL whose texture is not yet in TextureCache.
				if( null != TextureCache.Get(url) )
				{
					urlColor = Color.white;
				}
				else
				{
					urlColor = Color.red;
				}

				GUIHelper.LabelOutline( new Vector2(0.0f, plusPosY), url, posY, urlColor, Color.black );
				plusPosY += posY;
			}
		}
		
		if( true == URLs.IsDebugFunctionEnable() && true == isDispTextureCacheTable )
		{
			float	plusPosY = 0;
			Hashtable table = TextureCache.GetTable();

			foreach( DictionaryEntry	entry in table )
			{
				int key = 0;
				Hashtable hash = null;

				// TextureCache.GetTable maps an int key to a Hashtable keyed by string. Each pair
				// is shown as key:hashKey, in red when Get returns null.
				key = (int)entry.Key;
				hash = (Hashtable)entry.Value;

				foreach( string hashKey in hash.Keys )
				{
					Color hashcolor = Color.white;
					if( null != TextureCache.Get( key, hashKey ) )
					{
						hashcolor = Color.white;
					}
					else
					{
						hashcolor = Color.red;
					}

					GUIHelper.LabelOutline( new Vector2(0.0f, plusPosY), (string.Empty + key + ":" + hashKey), 20, hashcolor, Color.black );
					plusPosY += 20;
				}
			}
		}

		MyProfiler.Draw();
		DrawMouseCursol();

		if( true == URLs.IsDebugFunctionEnable() && true == isDispFPS )
		{
			FPS.Draw( 0.0f, areaRect.height, 16, GUIHelper.TextAlign.Left | GUIHelper.TextAlign.Bottom);
		}
	}
	#endregion

	#region オーバライドして使用
	/// <summary>
	/// CommonAreaInitAwake runs in Awake, CommonAreaInit after the textures load, the Update and
	/// Draw hooks only once loading ends, and CommonAreaRelease in OnDestroy.
	/// </summary>
	protected virtual void CommonAreaInitAwake()
	{
	}

	protected virtual void CommonAreaInit()
	{
	}

	protected virtual void CommonAreaRelease()
	{
	}

	protected virtual void CommonAreaUpdate()
	{
	}

	protected virtual void CommonAreaDraw( Rect areaRect )
	{
	}

	protected virtual void PreWindowDraw( Rect areaRect )	// 下層(サブお知らせリストなど)
	{
	}

	protected virtual void ForegroundScreenDraw()	// 上層(時間未達成パネルなど)
	{
	}	

	protected virtual void DrawTextField( Rect areaRect )
	{
	}

	protected virtual void OnScreenEffectFinish()
	{
	}

	/// <summary>
	/// The subclass hook runs first. The delegate is cleared after it returns, so a handler
	/// assigned from inside it is cleared too.
	/// </summary>
	private void _OnScreenEffectFinish()
	{
		OnScreenEffectFinish();

		if( null != onScreenEffectFinish )
		{
			onScreenEffectFinish();
			onScreenEffectFinish = null;
		}
	}

	protected virtual TextureManager.Mode GetTextureManagerMode()
	{
		// Used when a subclass doesn't override it, and passed to TextureManager.Init in
		// BaseLoadResources.
		return TextureManager.Mode.Null;
	}
	#endregion

	#region アクセッサ

	/// <summary>
	/// アクティブなGUIシーンを返します。
	/// </summary>
	public static BaseScene GetActiveGUI()
	{
		return activeGUI;
	}

	public static bool IsLoading()
	{
		return isLoading;
	}

	#endregion

	/// <summary>
	/// マウスカーソルを描画します。
	/// </summary>
	private void DrawMouseCursol()
	{
	}

	protected void DrawNowLoading()
	{
		// Placed in the bottom-right corner of the screen area, 5 units in from each edge, and
		// drawn in white at alpha 128 of 255, about half opaque.
		NowloadingCard.Draw(
			GlobalData.screenPosX + GlobalData.screenWidth - NowloadingCard.Width - 5.0f, GlobalData.screenPosY + GlobalData.screenHeight - NowloadingCard.Height - 5.0f, ColorHelper.RGBA2Color(255, 255, 255, 128) );
	}
}
