using UnityEngine;

/// <summary>
/// シーン名定数定義
/// </summary>
public class Levels
{
	// ロゴ
	public const string Logo = "IxlatorLogo";

	// タイトル
	public const string Title = "Start_adtest";

	// エリア選択
	public const string AreaSelect = "AreaSelect";

	// エリアゲーム
	public const string AreaAction = "AreaAction";

	// メイン
	public const string Main = "Main7";

	// ヒットアクション
	public const string HitAction = "HitAction3";

	// リザルト
	public const string Result = "Result";

	// ライブラリ
	public const string Library = "Library3";

	// クレジット
	public const string Credit = "Credit";
}
