/*
 * Holds the game's shared tuning numbers as one static table: screen area and window text layout,
 * WWW timeout and slow-request limits (which DownloadTextureManager reads), texture cache group
 * ids, master data table sizes, rarity id boundaries, battle difficulty settings, and HSV and
 * alpha ranges. Each group is a set of plain values with no logic. Ranges are written as inclusive
 * Min/Max pairs, and neighbouring bands share their edge values. Nothing here changes at run time.
 */
using UnityEngine;
using TextAlign = TextureText.TextAlign;

/// <summary>
/// All members are compile-time constants except the two static readonly Colors. Color is a struct,
/// so C# does not allow it to be const.
/// </summary>
public class Consts
{
	//---------------------------------------------------------------
	// 定数
	//---------------------------------------------------------------

	// 共通エリアのサイズ・座標
	public const float CommonAreaWidth = 950.0f;
	/// <summary>
	/// The common area is 950 by 480 units placed at (0, 0).
	/// </summary>
	public const float CommonAreaHeight = 480.0f;
	public const float CommonAreaPosX = 0.0f;
	public const float CommonAreaPosY = 0.0f;

	// 共通暗め色
	public static readonly Color CommonDarkScreenColor = ColorHelper.RGBA2Color(0, 0, 0, 164);

	// 窓の定数など
	public const int WindowTitleFontSize = 18;
	public const int WindowTitleX = 25;
	public const int WindowTitleY = 5;
	public static readonly Color WindowTitleColor = Color.black;
	public const int WindowMessageX = 40;
	public const int WindowMessageY = 48;
	/// <summary>
	/// TextAlign values are combined with a bitwise OR. One value here holds both the horizontal
	/// Left and the vertical VCenter setting, and it can still be const because it is an enum.
	/// </summary>
	public const TextAlign WindowMessageTextAlign = TextAlign.Left | TextAlign.VCenter;
	public const int WindowMessageFontSize = 18;

	// WWW返却タイムアウト時間(sec)
	public const float WWWTimeOut = 30.0f;

	// ローディングの一画面描画調整用(何フレームに一度yieldするか)
	public const int LoadingYieldInterval = 3;

	// シーン変更用暗転表示時間(sec)
	public const float CommonScreenChangeFadeTime = 0.35f;

	// 窓表示/非表示アニメーション時間(sec)
	public const float CommonWindowOpenCloseTime = 0.2f;

	// プラットフォームチェンジエフェクト時間(sec)
	public const float CommonPlatformChangeEffectTime = 0.5f;

	// 汎用Int値のMin/Max
	public const int CommonMinIntValue = 0;
	/// <summary>
	/// The int pair and the float pair below it use the same 0 to 100 bounds.
	/// </summary>
	public const int CommonMaxIntValue = 100;

	// 汎用Flat値のMin/Max
	public const float CommonMinFlatValue = 0.0f;
	public const float CommonMaxFlatValue = 100.0f;

	// WWW通信が一定時間超えた場合に、警告ログを出力する(sec)
	public const float WWWSlowQueryThreshold = 3.0f;

	// テクスチャーキャッシュ.共通キャッシュ
	public const int TextureCacheNotCommon = 1;

	// テクスチャーキャッシュ.テクスチャタイプ. ０扱いはDownloadTextureManager.AddUrl(string url)で扱われる
	public const int TextureCacheGroupId_DeckEditorThumbnail = 1;
	/// <summary>
	/// DownloadTextureManager tracks a download by its group id together with its URL. The same URL
	/// under two of these ids is therefore queued and cached as two separate entries.
	/// </summary>
	public const int TextureCacheGroupId_ShopMenu = 2;
	public const int TextureCacheGroupId_LinkButton = 3;

	// マスターデータサイズ
	public const int DuraDataKindNum = 144;
	/// <summary>
	/// Each KindNum and CulumnNum pair gives a master data table's kind count and column count.
	/// DuraCountMin and DuraCountMax bound a count to 0 to 99 inclusive.
	/// </summary>
	public const int DuraDataCulumnNum = 14;
	public const int DuraCountMin = 0;
	public const int DuraCountMax = 99;

	public const int OssanDataKindNum = 15;
	public const int OssanDataCulumnNum = 9;
	public const int NormalOssanIdMin = 1;
	/// <summary>
	/// The normal Ossan ids 1 to 3 fall inside the 15 kinds declared just above.
	/// </summary>
	public const int NormalOssanIdMax = 3;

	public const int LocationDataKindNum = 5;
	public const int LocationDataCulumnNum = 3;

	public const int LocationAppearanceDataKindNum = 49;
	public const int LocationAppearanceDataCulumnNum = 7;

	public const int ItemDataKindNum = 4;
	public const int ItemDataCulumnNum = 3;

	public const int RewardDataKindNum = 44;
	public const int RewardDataCulumnNum = 5;
	public const int RewardPatternDataKindNum = 75;
	public const int RewardPatternDataCulumnNum = 22;

	// ガチャ
	// 借金トレカの排出確率
	public const int LotteryNormal = 5;
	/// <summary>
	/// The fever value is four times the normal one: 20 against 5.
	/// </summary>
	public const int LotteryFever = 20;

	// ガチャが実行できるまでの時間(sec)
	public const int IntervalTime = 900;

	// 新橋エリア解放総借金回数
	public const int ShinbashiAreaUnlockCount = 0;

	// 会議室エリア解放総借金回数
	public const int KaigishituAreaUnlockCount = 15;

	// 株主総会エリア解放総借金回数
	public const int KabunushiSoukaiAreaUnlockCount = 30;

	// 国会議事堂エリア解放総借金回数
	public const int KokkaiGizidouAreaUnlockCount = 50;

	// 旧レアリティ境界値
	public const int RarityCommonMin = 1;
	/// <summary>
	/// The old rarity bands are contiguous with no gaps: 1 to 45, 46 to 65 and 66 to 143.
	/// </summary>
	public const int RarityCommonMax = 45;
	public const int RarityRareMin = 46;
	public const int RarityRareMax = 65;
	public const int RaritySRareMin = 66;
	public const int RaritySRareMax = 143;

	// 旧借金レアリティテクスチャID境界値
	public const int RarityTexIdCommonMin = 1;
	/// <summary>
	/// The texture id bands match the old rarity bands, except that the SRare span 66 to 143 is
	/// split at 103/104 into two texture ranges.
	/// </summary>
	public const int RarityTexIdCommonMax = 45;
	public const int RarityTexIdRareMin = 46;
	public const int RarityTexIdRareMax = 65;
	public const int RarityTexIdSRareMin = 66;
	public const int RarityTexIdSRareMax = 103;
	public const int RarityTexIdSRare2Min = 104;
	public const int RarityTexIdSRare2Max = 143;

	// 新レアリティ境界値
	public const int RarityIdCommonMin = 1;
	/// <summary>
	/// Under the new ids, Rare is the single id 4 because its Min equals its Max. Common is 1 to 3
	/// and SRare is 5 to 13.
	/// </summary>
	public const int RarityIdCommonMax = 3;
	public const int RarityIdRareMin = 4;
	public const int RarityIdRareMax = 4;
	public const int RarityIdSRareMin = 5;
	public const int RarityIdSRareMax = 13;

	// おじさんレアリティ境界値
	public const int OssanRareRanegMin = 11;
	/// <summary>
	/// The Ossan rare range is 11 to 14 inclusive.
	/// </summary>
	public const int OssanRareRanegMax = 14;

	// ライブラリのアイコンの集めた数による分割数
	public const int LibraryIconMaxNum = 6;

	// ここから借金バトルのゲームモード定数
	// ステータスはモードによって変わります

	// 難易度：ノーマル
	// 通常モンスターのHP設定
	public const float NormalModeNormalEnemyMinHp = 59.0f;
	/// <summary>
	/// The three state bands tile the overall HP range 59 to 92 from the top down: 81 to 92, then
	/// 72 to 81, then 59 to 72. The values 81 and 72 belong to two bands each, so the comparison
	/// code decides which band wins.
	/// </summary>
	public const float NormalModeNormalEnemyMaxHp = 92.0f;
	public const float NormalModeNormalEnemyState1MinHp = 81.0f;
	public const float NormalModeNormalEnemyState1MaxHp = 92.0f;
	public const float NormalModeNormalEnemyState2MinHp = 72.0f;
	public const float NormalModeNormalEnemyState2MaxHp = 81.0f;
	public const float NormalModeNormalEnemyState3MinHp = 59.0f;
	public const float NormalModeNormalEnemyState3MaxHp = 72.0f;
	// 覚醒状態への移行HP
	public const float NormalModeRareEnemyStateWakeUpHp = 75.5f;
	// 通常モンスターのMP設定
	public const float NormalModeNormalEnemyMinTension = 59.0f;
	/// <summary>
	/// The tension bands start at 75.5, the midpoint of 59 and 92. They split at 83.75, the
	/// midpoint of 75.5 and 92. The wake-up HP above uses the same 75.5.
	/// </summary>
	public const float NormalModeNormalEnemyMaxTension = 92.0f;
	public const float NormalModeNormalEnemyState1TensionMin = 75.5f;
	public const float NormalModeNormalEnemyState1TensionMax = 83.75f;
	public const float NormalModeNormalEnemyState2TensionMin = 83.75f;
	public const float NormalModeNormalEnemyState2TensionMax = 92.0f;

	// 難易度：ハード
	// 通常モンスターのHP設定
	public const float HardModeNormalEnemyMinHp = 59.0f;
	/// <summary>
	/// Every Hard HP and tension value equals its Normal counterpart, so the two difficulties
	/// differ only in the great and poor judge windows.
	/// </summary>
	public const float HardModeNormalEnemyMaxHp = 92.0f;
	public const float HardModeNormalEnemyState1MinHp = 81.0f;
	public const float HardModeNormalEnemyState1MaxHp = 92.0f;
	public const float HardModeNormalEnemyState2MinHp = 72.0f;
	public const float HardModeNormalEnemyState2MaxHp = 81.0f;
	public const float HardModeNormalEnemyState3MinHp = 59.0f;
	public const float HardModeNormalEnemyState3MaxHp = 72.0f;
	// 覚醒状態への移行HP
	public const float HardModeRareEnemyStateWakeUpHp = 75.5f;
	// 通常モンスターのMP設定
	public const float HardModeNormalEnemyMinTension = 59.0f;
	public const float HardModeNormalEnemyMaxTension = 92.0f;
	public const float HardModeNormalEnemyState1TensionMin = 75.5f;
	public const float HardModeNormalEnemyState1TensionMax = 83.75f;
	public const float HardModeNormalEnemyState2TensionMin = 83.75f;
	public const float HardModeNormalEnemyState2TensionMax = 92.0f;

	// 難易度：ノーマル
	// 判定枠数値
	public const float NormalModePerfectJudgeMin = 0.49f;
	/// <summary>
	/// The windows are symmetric around 0.5. Perfect covers ±0.01, great reaches out to ±0.1, and
	/// poor reaches out to ±0.3. The bad bounds 0.2 and 0.8 equal poor's outer edges.
	/// </summary>
	public const float NormalModePerfectJudgeMax = 0.51f;
	public const float NormalModeGreatJudge1Min = 0.4f;
	public const float NormalModeGreatJudge1Max = 0.49f;
	public const float NormalModeGreatJudge2Min = 0.51f;
	public const float NormalModeGreatJudge2Max = 0.6f;
	public const float NormalModePoorJudge1Min = 0.2f;
	public const float NormalModePoorJudge1Max = 0.4f;
	public const float NormalModePoorJudge2Min = 0.6f;
	public const float NormalModePoorJudge2Max = 0.8f;
	public const float NormalModeBadJudgeMin = 0.2f;
	public const float NormalModeBadJudgeMax = 0.8f;
	// 判定時敵減少HP量
	public const float NormalModePerfectJudgeSubHp = 6.8f;
	/// <summary>
	/// Perfect damage is 2 × great (6.8 = 2 × 3.4) and 20 × poor (0.34). A bad judgement takes no
	/// HP.
	/// </summary>
	public const float NormalModeGreatJudgeSubHp = 3.4f;
	public const float NormalModePoorJudgeSubHp = 0.34f;
	public const float NormalModeBadJudgeSubHp = 0.0f;
	// 判定時自己増加テンション量
	public const float NormalModePerfectJudgeAddTension = 0.0f;
	/// <summary>
	/// The tension added grows as the judgement gets worse: 0, then 1.7, 3.4 and 6.6.
	/// </summary>
	public const float NormalModeGreatJudgeAddTension = 1.7f;
	public const float NormalModePoorJudgeAddTension = 3.4f;
	public const float NormalModeBadJudgeAddTension = 6.6f;

	// 難易度：ハード
	// 判定枠数値
	public const float HardModePerfectJudgeMin = 0.49f;
	public const float HardModePerfectJudgeMax = 0.51f;
	/// <summary>
	/// Hard narrows great to ±0.055 (0.445 to 0.555), and poor absorbs the span that great gives
	/// up. Perfect and the outer 0.2 and 0.8 edges stay the same as in Normal.
	/// </summary>
	public const float HardModeGreatJudge1Min = 0.445f;
	public const float HardModeGreatJudge1Max = 0.49f;
	public const float HardModeGreatJudge2Min = 0.51f;
	public const float HardModeGreatJudge2Max = 0.555f;
	public const float HardModePoorJudge1Min = 0.2f;
	public const float HardModePoorJudge1Max = 0.445f;
	public const float HardModePoorJudge2Min = 0.555f;
	public const float HardModePoorJudge2Max = 0.8f;
	public const float HardModeBadJudgeMin = 0.2f;
	public const float HardModeBadJudgeMax = 0.8f;
	// 判定時敵減少HP量
	public const float HardModePerfectJudgeSubHp = 6.8f;
	/// <summary>
	/// The HP and tension amounts per judgement are the same as in Normal mode.
	/// </summary>
	public const float HardModeGreatJudgeSubHp = 3.4f;
	public const float HardModePoorJudgeSubHp = 0.34f;
	public const float HardModeBadJudgeSubHp = 0.0f;
	// 判定時自己増加テンション量
	public const float HardModePerfectJudgeAddTension = 0.0f;
	public const float HardModeGreatJudgeAddTension = 1.7f;
	public const float HardModePoorJudgeAddTension = 3.4f;
	public const float HardModeBadJudgeAddTension = 6.6f;


	/// <summary>
	/// Bounds of the HSV colour components: hue in degrees from 0 to 360, and saturation and value
	/// from 0 to 1.
	/// </summary>
	public const float hueMin = 0;
	public const float hueMax = 360;
	public const float satMin = 0;
	public const float satMax = 1;
	public const float valMin = 0;
	public const float valMax = 1;

	/// <summary>
	/// Alpha uses the same 0 to 1 scale as saturation and value.
	/// </summary>
	public const float alphaMin = 0;
	public const float alphaMax = 1;
}
