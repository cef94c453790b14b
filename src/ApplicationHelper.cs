/*
 * Wraps scene changes: immediate loads, loads behind a ScreenEffectManager fade, reloads, and
 * going back through a short history of scene names. Static fields hold the persistent helper
 * object, the pending target of a faded load and a back-history of at most five names. Init must
 * have created the prefab, and its Start must have run, before a load can fire
 * onPreFinishScreenEffect once the new scene is active.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class ApplicationHelper : MonoBehaviour
{
	public delegate void OnExitApplicationHandler ();
	public delegate void OnPreFinishScreenEffectHandler ();
	
	static GameObject go = null;
	static ApplicationHelper own = null;
	
	public static string prevLevelName = null;
	private static string nextLevelName;
	
	/// <summary>
	/// Used as a stack: the newest name sits at the end, and LoadLevelGoBack pops from there.
	/// </summary>
	private static ArrayList goBackLevelNameList = new ArrayList();
	
	/// <summary>
	/// One-shot callback: DoOnPreFinishScreenEffect clears it before calling it, so it must be set
	/// again for each load.
	/// </summary>
	public static OnPreFinishScreenEffectHandler onPreFinishScreenEffect;
	



	
	// ゲームオブジェクト作成
	public static void Init ()
	{
		if ( go != null ) {
			return;
		}
		go = (GameObject)GameObject.Instantiate( Resources.Load("Prefabs/ApplicationHelper") );
	}
	
	// ゲームオブジェクト削除
	public static void Destroy ()
	{
		if ( go != null ) {
			GameObject.Destroy( go );
			go = null;
		}
	}

	//指定個数を超えていたら最初のレベルの名前を削除
	private static void AddGoBackLevelName( string name )
	{
		// Holds at most five names; with five stored, adding another drops the oldest at index 0.
		if ( goBackLevelNameList.Count >= 5 ) {
			goBackLevelNameList.RemoveAt(0);
		}
		goBackLevelNameList.Add( name );
	}
	
	// _LoadLevel対策
	void Start ()
	{
		// own runs the post-load coroutine, and DontDestroyOnLoad keeps it alive across scene
		// changes.
		own = this;
		DontDestroyOnLoad(this);
	}
	private static void _LoadLevel ( string name )
	{
		// Recorded before loading, so prevLevelName names the scene being left.
		prevLevelName = Application.loadedLevelName;
		Application.LoadLevel( name );
		// Before Start has set own, the load still happens but the callback is not fired.
		if ( own != null ) {
			own.StartCoroutine( DoOnPreFinishScreenEffect(name) );
		}
	}
	private static void OnCloseLoadLevelError ()
	{
		LoadLevel( Levels.Title );
	}
	
	// レベルのロード
	public static void LoadLevel ( string name, bool isResistGoBack )
	{
		if ( isResistGoBack ) {
			AddGoBackLevelName( Application.loadedLevelName );
		}
		
		_LoadLevel(name);
	}
	
	public static void LoadLevel ( string name )
	{
		LoadLevel( name, false );
	}
	
	// レベルのロード 画面効果(名前指定)
	public static void LoadLevelWithEffect ( string name, bool isResistGoBack )
	{
		if ( isResistGoBack ) {
			AddGoBackLevelName( Application.loadedLevelName );
		}
		
		nextLevelName = name;
		// The load is deferred: OnPreEffectFinish loads nextLevelName once the starting screen
		// effect ends.
		ScreenEffectManager.Start( ScreenEffectManager.TYPE.Start, Consts.CommonScreenChangeFadeTime, OnPreEffectFinish );
	}
	public static void LoadLevelWithEffect ( string name )
	{
		LoadLevelWithEffect( name, false );
	}
	public static void LoadLevelWithEffect ( string name, string goBackLevel )
	{
		LoadLevelWithEffect( name );
		// Pushes the given name instead of the current scene; the load itself is still waiting on
		// the screen effect.
		AddGoBackLevelName( goBackLevel );
	}

	// レベルのロード 戻る指定用
	public static void LoadLevelGoBack ( string nameDefault, bool isEffect )
	{
		string name = null;
		// Pops the newest entry without pushing the current scene; an empty history or a null or
		// empty entry falls back to nameDefault.
		if ( goBackLevelNameList.Count > 0 ) {
			name = (string)goBackLevelNameList[goBackLevelNameList.Count-1];
			goBackLevelNameList.RemoveAt(goBackLevelNameList.Count-1);
		}
		string loadName = name;
		name = null;
		if ( loadName == null || loadName == System.String.Empty ) {
			loadName = nameDefault;
		}
		if ( isEffect ) {
			LoadLevelWithEffect( loadName );
		} else {
			LoadLevel( loadName );
		}
	}
	
	// リロード
	public static void LoadLevelReload ( bool isEffect )
	{
		string name = Application.loadedLevelName;
		if ( isEffect ) {
			LoadLevelWithEffect( name );
		} else {
			LoadLevel( name );
		}
	}
	
	// プレエフェクトのコールバック
	private static void OnPreEffectFinish ()
	{
		// The screen effect is paused before the deferred load starts.
		ScreenEffectManager.SetIsEffectPause ( true );
		LoadLevel( nextLevelName );
	}
	private static IEnumerator DoOnPreFinishScreenEffect ( string nextLevel )
	{
		// Polls each frame until the loaded scene name matches the target, then fires the callback
		// once.
		while ( true ) {
			if ( Application.loadedLevelName == nextLevel ) {
				break;
			}
			yield return new WaitForSeconds( 0.0f );
		}
		if ( onPreFinishScreenEffect != null ) {
			OnPreFinishScreenEffectHandler _onPreFinishScreenEffect = onPreFinishScreenEffect;
			onPreFinishScreenEffect = null;
			_onPreFinishScreenEffect ();
		}
	}

	// レベルの追加読み込み
	public static void LoadLevelAdditive ( string name )
	{
		Application.LoadLevelAdditive( name );
	}
	
	// アプリ終了
	public static void ExitApplication ( OnExitApplicationHandler onExit=null )
	{
		GUIHelper.SetIsBlackScreen ( true );
		// Quit runs from a coroutine on the active GUI, 0.1 s after the screen is set to black.
		BaseScene.GetActiveGUI().StartCoroutine( DoApplicationQuit( onExit ) );
	}
	

	// 外部のブラウザでURLを開く
	public static void OpenURL ( string url )
	{
		Application.OpenURL( url );
	}
	
	// URLの表示 (旧 OpenURL)
	public static void JumpURL ( string url )
	{
		Application.OpenURL( url );
	}



	
	// アプリ終了 処理
	private static IEnumerator DoApplicationQuit ( OnExitApplicationHandler onExit )
	{
		yield return new WaitForSeconds( 0.1f );
		Application.Quit();
		if ( onExit != null ) {
			onExit ();
		}
	}

}
