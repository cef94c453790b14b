/*
 * Keeps per-kind request bookkeeping in static Hashtables keyed by RequestKind, holding a WWWText,
 * success and error callbacks, arguments and a remove flag for each kind. Init creates one manager
 * object from a prefab, and later calls reuse it. The Destroy overloads clear either everything or
 * a single kind, releasing its WWWText through WWWText.Destroy so that WWWText's own table stays
 * in step.
 */
using UnityEngine;
using System.Collections;

public class WWWTextManager : MonoBehaviour {
	
	//===============================================
	void Start() {
		DontDestroyOnLoad(this);
	}

	//===============================================
	public delegate bool OnErrorHandler(string error, RequestKind kind);

	public enum RequestKind {
			Login,
			Logout,

		}

	public delegate void OnSuccess2Handler(object arg);
	
	public delegate void OnSuccessHandler();
	
	//===============================================
	private static GameObject		go					= null;
	/// <summary>
	/// Holds the WWWText for each RequestKind; the other tables use the same keys and are cleared
	/// alongside it.
	/// </summary>
	private static Hashtable		wwwTextTable		= new Hashtable();
	private static Hashtable		OnSuccessTable		= new Hashtable();
	private static Hashtable		OnSuccess2Table		= new Hashtable();
	private static Hashtable		OnErrorTable		= new Hashtable();
	private static Hashtable		argsTable			= new Hashtable();
	/// <summary>
	/// Per-kind flag stored by SetIsRemove and removed together with its kind.
	/// </summary>
	private static Hashtable		isRemoveTable		= new Hashtable();
	
	//===============================================
	public static void Init() {
		// シングルトンとして初期化
		if( go != null ) { return; }
		// Later calls return early while go is set, so only one manager object exists until
		// Destroy clears it.
		go = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/WWWTextManager"));
	}

	//===============================================
	public static void Destroy() {
		// Destroys every stored WWWText before the tables are emptied.
		foreach(WWWText wwwText in wwwTextTable.Values) {
			WWWText.Destroy(wwwText);
		}
		
		wwwTextTable.Clear();
		OnSuccessTable.Clear();
		OnSuccess2Table.Clear();
		OnErrorTable.Clear();
		argsTable.Clear();
		isRemoveTable.Clear();
		
		if( go != null ) {
			GameObject.Destroy( go );
			go = null;
		}
	}

	//===============================================
	public static void Destroy( WWWTextManager.RequestKind kind ) {
		// Does nothing for a kind with no stored WWWText.
		if( IsExistRequest( kind ) == false ) { return; }
		
		WWWText wwwText = (WWWText)wwwTextTable[kind];
		WWWText.Destroy( wwwText );
		wwwTextTable.Remove( kind );
		
		OnSuccessTable.Remove( kind );
		OnSuccess2Table.Remove( kind );
		OnErrorTable.Remove( kind );
		argsTable.Remove( kind );
		isRemoveTable.Remove( kind );
	}
	
	//===============================================
	// Request
	//===============================================
	private static void Request( RequestKind kind, OnSuccessHandler OnSuccess, OnSuccess2Handler OnSuccess2, OnErrorHandler OnError, params object[] args ) {
		// Clears any existing entry of this kind first.
		if( IsExistRequest( kind ) == true ) { Destroy( kind ); }
	}
	
	//===============================================
	public static bool IsExistRequest() {
		return !( wwwTextTable.Count == 0 );
	}
		
	//===============================================
	public static bool IsExistRequest( RequestKind kind ) {
		// Hashtable indexing yields null for an absent key, so this is false for kinds that were
		// never stored.
		return !( wwwTextTable[kind] == null );
	}

	//===============================================
	public static void SetIsRemove( RequestKind kind, bool flag ) {
		isRemoveTable[ kind ] = flag;
		
	}
	
	//===============================================
	public enum LockerRoom_GetDeck_Mode {
			/** マイデッキ(保存一覧) */	Own = 0,
			/** メインデッキ */			Main,
			/** バトル相手のメインデッキ */Opponent,
	}
}
