/*
 * Loads a fixed set of shared textures from Resources into public static fields once, and can drop
 * them again. Init fills the fields and Release clears them, with a shared isInit flag making
 * repeated calls to either one do nothing. Callers read the fields directly, so they should call
 * Init first.
 */
using UnityEngine;

/// <summary>
/// 共通の画像を管理するクラス
/// </summary>
public class CommonTextureManager
{
	/// <summary>
	/// Every texture field is null until Init runs and is set back to null by Release, so readers
	/// cannot assume a texture is loaded.
	/// </summary>
	public static Texture2D texCursor = null;
	public static Texture2D texIcon_icn_checkmark;
	public static Texture2D texIcon_icn_checkbase;
	public static Texture2D texIcon_new;
	public static Texture2D texPopupWin001;
	public static Texture2D texBtnOK;
	public static Texture2D texBtnCancel;
	public static Texture2D texBtnYes;
	public static Texture2D texBtnNo;
	public static Texture2D texBtn_btn_efect_comm_00;
	public static Texture2D texBtn_btn_efect_comm_01;
	public static Texture2D texOptionInputnumform001;

	/// <summary>
	/// After Release, Init loads all textures again.
	/// </summary>
	private static bool isInit = false;

	/// <summary>
	/// 初期化されたかどうか
	/// </summary>
	/// <returns>初期化判定</returns>
	public static bool IsInit()
	{
		return isInit;
	}

	public static void Init()
	{
		// 初期化済みの場合
		if (isInit)
		{
			return;
		}

		// The flag is set before any load, so a second Init call returns early even if this one
		// has not finished.
		isInit = true;

		// カーソル
		texCursor = (Texture2D)Resources.Load("Cursor/Cursor");
		// アイコン
		texIcon_icn_checkmark = (Texture2D)Resources.Load("icon/icn_checkmark");
		texIcon_icn_checkbase = (Texture2D)Resources.Load("icon/icn_ckeckbase");
		texIcon_new = (Texture2D)Resources.Load("icon/icon_new");
		// ポップアップウィンドウ
		texPopupWin001 = (Texture2D)Resources.Load("Common/Textures/img_window001");
		// DIECIDE
		texBtnOK = (Texture2D)Resources.Load("Common/Textures/btn_ok");
		texBtnCancel = (Texture2D)Resources.Load("Common/Textures/btn_cancel");
		// YES NO
		texBtnYes = (Texture2D)Resources.Load("Common/Textures/btn_yes");
		texBtnNo = (Texture2D)Resources.Load("Common/Textures/btn_no");
		// OTHER (ex:Help Home GoToStart)
		texBtn_btn_efect_comm_00 = (Texture2D)Resources.Load("Btn/btn_efect_comm_00");
		texBtn_btn_efect_comm_01 = (Texture2D)Resources.Load("Btn/btn_efect_comm_01");
		
		// オプション入力ウィンドウ
		texOptionInputnumform001 = (Texture2D)Resources.Load("InputWindow/module_option_inputnumform_001");
	}
	
	/// <summary>
	/// 解放
	/// </summary>
	public static void Release()
	{
		if (!isInit)
		{
			return;
		}

		isInit = false;
		
		// カーソル        	
		texCursor = null;
		// アイコン
		texIcon_icn_checkmark = null;
		texIcon_icn_checkbase = null;
		texIcon_new = null;
		// ポップアップウィンドウ
		texPopupWin001 = null;
		// DIECIDE
		texBtnOK = null;
		texBtnCancel = null;
		// YES NO
		texBtnYes = null;
		texBtnNo = null;
		// OTHER (ex:Help Home GoToStart)
		texBtn_btn_efect_comm_00 = null;
		texBtn_btn_efect_comm_01 = null;
				
		texOptionInputnumform001 = null;
				
		// Clearing every static reference first lets UnloadUnusedAssets free these textures if
		// nothing else still holds them.
		Resources.UnloadUnusedAssets();
	}
}
