/*
 * Holds build-wide constants: client type, version label, server kind and its display name, and
 * base addresses for API, command, text, outside-page, asset bundle and image requests. It adds
 * getters for the error report address, the image base and the outside-page base.
 */
using UnityEngine;

public class URLs
{
	
	// クライアントの種類
	public const Enums.ClientType ClientType = Enums.ClientType.Public;
	// バージョン
	public const string Version = "Ver. 0.0.00.20131030";
	// サーバー
	public const Enums.ServerKind ServerKind = Enums.ServerKind.Release;
	// サーバー名
	public const string ServerKindName = "本番";
		
	public const string BaseURL = "https://hoge.jp/";	// 本番URL

	// ゲーム(文字列で使用可)
	public const string BaseCommandURL = "http://hoge.jp/";	// 本番URL
	public const string BaseTextURL    = "https://hoge.jp/text/";	// 本番URL
	
	public const string BaseOutsideURL = "http://hoge.jp/";	// 本番URL

	// ゲーム(文字列で使用可)
	public const string BaseAssetBundleURL = "http://hoge.jp/assetbundle/";	// 本番URL

	// ゲーム画像用(文字列で使用可)
	public static string BaseImageURL = "http://hoge.jp/image/";

	//==========================================================
	/// <summary>
	/// デバッグ機能が有効かどうかを返す
	/// </summary>
	//==========================================================
	public static bool IsDebugFunctionEnable()
	{
		// Always false here, so any path guarded by this check stays off.
		return false;
	}

	//==========================================================
	/// <summary>
	/// エラー送信先のURLを取得する
	/// </summary>
	//==========================================================
	public static string GetErrorSendUrl()
	{
		return "http://hoge.jp/common/game_error/";
	}
		
	//==========================================================
	/// <summary>
	/// 画像のベースURLを取得する
	/// </summary>
	//==========================================================
	public static string GetBaseImageURL()
	{
		// Returns the static, assignable BaseImageURL, so a change made at run time shows here,
		// unlike the const addresses.
		return BaseImageURL;
	}

	//==========================================================
	/// <summary>
	/// 外部ページのベースURLを取得する
	/// </summary>
	//==========================================================
	public static string GetBaseOutsideURL()
	{
		// Returns a literal of its own rather than BaseOutsideURL; changing one does not change
		// the other.
		return "http://hoge.jp/";
	}
}
