/// <summary>
/// Groups the game's enumerations as nested types, written as Enums.Mode, Enums.Location and so on.
/// Most of them have a Null member for "none", often at a negative value, so that the real values
/// keep their own numbers. Members with explicit numbers keep them if the list is reordered.
/// Members without explicit numbers count up in declaration order, so inserting one shifts every
/// value after it.
/// </summary>
public class Enums
{
	/// <summary> ゲームモード </summary>
	public enum Mode
	{
		/// <summary>
		/// Null is 0, so default(Mode) is Null. Normal is 1 and Hard is 2.
		/// </summary>
		Null = 0,
		Normal,
		Hard,
	}

	/// <summary> ロケーション(遷移先エリア) </summary>
	public enum Location
	{
		/// <summary>
		/// Null at -1 puts All at 0 and the four areas at 1 to 4 in declaration order.
		/// </summary>
		Null = -1,
		All,
		Shinbashi,
		Kaigishitu,
		Kabunushisoukai,
		Kokkaigizidou,
	}

	/// <summary> パターン(バトルで期待する取得枠のレア度) </summary>
	public enum Pattern
	{
		/// <summary>
		/// The two special codes sit below the explicit range that starts at 0, so no pattern code
		/// can collide with them.
		/// </summary>
		Null = -2,
		SyutugenShinai = -1,
		Docodemo = 0,
		Waku1Rare1 = 1,
		Waku1Rare2 = 2,
		Waku1Rare1Rare2 = 3,
		Waku2Rare1 = 4,
		Waku2Rare2 = 5,
		Waku2Rare1Rare2 = 6,
		Waku3Rare1 = 7,
		Waku3Rare2 = 8,
		Waku3Rare1Rare2 = 9,
		Waku4Rare1 = 10,
		Waku4Rare2 = 11,
		Waku4Rare1Rare2 = 12,
		Waku1Waku2Rare1 = 13,
		Waku1Waku2Rare2 = 14,
		Waku1Waku2Rare1Rare2 = 15,
		Waku1Rare1Waku2Rare2 = 16,
		Waku1Rare2Waku2Rare1 = 17,
		Waku1Waku3Rare1 = 18,
		Waku1Waku3Rare2 = 19,
		Waku1Waku3Rare1Rare2 = 20,
		Waku1Rare3Waku2Rare2 = 21,
		Waku1Rare3Waku2Rare1 = 22,
		Waku1Waku4Rare1 = 23,
		Waku1Waku4Rare2 = 24,
		Waku1Waku4Rare1Rare2 = 25,
		Waku1Rare4Waku2Rare2 = 26,
		Waku1Rare4Waku2Rare1 = 27,
		Waku2Waku3Rare1 = 28,
		Waku2Waku3Rare2 = 29,
		Waku2Waku3Rare1Rare2 = 30,
		Waku2Rare3Waku2Rare2 = 31,
		Waku2Rare3Waku2Rare1 = 32,
		Waku2Waku4Rare1 = 33,
		Waku2Waku4Rare2 = 34,
		Waku2Waku4Rare1Rare2 = 35,
		Waku2Rare4Waku2Rare2 = 36,
		Waku2Rare4Waku2Rare1 = 37,
		Waku3Waku4Rare1 = 38,
		Waku3Waku4Rare2 = 39,
		Waku3Waku4Rare1Rare2 = 40,
		Waku3Rare4Waku2Rare2 = 41,
		Waku3Rare4Waku2Rare1 = 42,
		Waku1Waku2Waku3Rare1 = 43,
		Waku1Waku2Waku3Rare2 = 44,
		Waku1Waku2Waku3Rare1Rare2 = 45,
		Waku1Rare1Waku2Rare1Waku3Rare2 = 46,
		Waku1Rare1Waku2Rare2Waku3Rare1 = 47,
		Waku1Rare1Waku2Rare2Waku3Rare2 = 48,
		Waku1Rare2Waku2Rare2Waku3Rare2 = 49,
		Waku1Rare2Waku2Rare1Waku3Rare2 = 50,
		Waku1Waku2Waku4Rare1 = 51,
		Waku1Waku2Waku4Rare2 = 52,
		Waku1Waku2Waku4Rare1Rare2 = 53,
		Waku1Rare1Waku2Rare1Waku4Rare2 = 54,
		Waku1Rare1Waku2Rare2Waku4Rare1 = 55,
		Waku1Rare1Waku2Rare2Waku4Rare2 = 56,
		Waku1Rare2Waku2Rare2Waku4Rare2 = 57,
		Waku1Rare2Waku2Rare1Waku4Rare2 = 58,
		Waku1Waku3Waku4Rare1 = 59,
		Waku1Waku3Waku4Rare2 = 60,
		Waku1Waku3Waku4Rare1Rare2 = 61,
		Waku1Rare1Waku3Rare1Waku4Rare2 = 62,
		Waku1Rare1Waku3Rare2Waku4Rare1 = 63,
		Waku1Rare1Waku3Rare2Waku4Rare2 = 64,
		Waku1Rare2Waku3Rare2Waku4Rare2 = 65,
		Waku1Rare2Waku3Rare1Waku4Rare2 = 66,
		Waku2Waku3Waku4Rare1 = 67,
		Waku2Waku3Waku4Rare2 = 68,
		Waku2Waku3Waku4Rare1Rare2 = 69,
		Waku2Rare1Waku3Rare1Waku4Rare2 = 70,
		Waku2Rare1Waku3Rare2Waku4Rare1 = 71,
		Waku2Rare1Waku3Rare2Waku4Rare2 = 72,
		Waku2Rare2Waku3Rare2Waku4Rare2 = 73,
		Waku2Rare2Waku3Rare1Waku4Rare2 = 74,
		/// <summary>
		/// BossPattern is the highest code, 75.
		/// </summary>
		BossPattern = 75,
	}

	/// <summary> レアリティ(DebtCharaMasterDataクラスが持つrarity_idに格納されている値) </summary>
	public enum Rarity
	{
		/// <summary>
		/// Null is -1, so default(Rarity) is Common, not Null.
		/// </summary>
		Null = -1,
		Common = 0,
		Rare = 1,
		SRare = 2,
	}

	/// <summary> レアリティ(CharaMasterDataクラスが持つrarity_idに格納されている値) </summary>
	public enum CharaRarity
	{
		/// <summary>
		/// default(CharaRarity) is likewise Normal, because Normal is 0 and Null is -1.
		/// </summary>
		Null = -1,
		Normal = 0,
		Rare = 1,
		SRare = 2,
		SSRare = 3,
		SSSRare = 4,
	}

	/// <summary> サーバー種類 </summary>
	public enum ServerKind
	{
		/// <summary>
		/// This enum has no Null member, so default(ServerKind) is Develop.
		/// </summary>
		Develop = 0,
		Staging = 1,
		Release = 2,
	}

	/// <summary> クライアント種類 </summary>
	public enum ClientType
	{
		/// <summary>
		/// default(ClientType) is Public.
		/// </summary>
		Public = 0,
		Management = 1, // 広報用
	}

	/// <summary> ガチャフレーム </summary>
	public enum LotteryFrame
	{
		/// <summary>
		/// Null is 0, so each frame's value equals its number, 1 to 4.
		/// </summary>
		Null = 0,
		LotteryFrame1 = 1,
		LotteryFrame2 = 2,
		LotteryFrame3 = 3,
		LotteryFrame4 = 4,
	}

	/// <summary> SoundのBGMのMixerGroupに登録されている名前のEnum  </summary>
	public enum SoundListBGM
	{
		/// <summary>
		/// Null at -1 puts Opening at 0. Inserting a member shifts every later value by one.
		/// </summary>
		Null = -1,
		Opening, // トップBGM
		TuliBattle,
		HitHouse,
		RockAccostic,
		BGM_SC3_GAMEMENN, // メイン(釣り)
		HairSalon, // ヒットアクション
		Result, // リザルト
	}

	/// <summary> SoundのSEのMixerGroupに登録されている名前のEnum </summary>
	public enum SoundListSE
	{
		/// <summary>
		/// As with the BGM list, Hakusyu is 0 and the rest follow in declaration order.
		/// </summary>
		Null = -1,
		Hakusyu,
		HitBad,
		HitPoor,
		HitGreat,
		HitPerfect,
		KireruIto,
		Kaihuku,
		Kettei,
		Modoru,
		Cast,
		SE_WAN, // 釣り上げ(ボイスなし)
		SE_MAKIE, // 撒餌
		SearchMakie, // 画面遷移
		ResultSTE, // リザルト
	}

	/// <summary> SoundのVoiceのMixerGroupに登録されている名前のEnum </summary>
	public enum SoundListVoice
	{
		/// <summary>
		/// Voice66 is 0, and the numbers in the member names are not their values.
		/// </summary>
		Null = -1,
		Voice66,
		Voice0,
		Voice88,
		PopUpHon, // 起き上がり
	}
}
