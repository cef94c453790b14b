/*
 * Holds the game's shared state as static fields of GlobalData, alongside small serializable
 * record classes for items, locations, location appearances, options and rewards. Each record's
 * Set method copies every field from another instance. Imported data lists, lottery and selection
 * results, location open flags, score totals and banner and screen layout values all live here, so
 * any code can read or overwrite them without passing references. Init resets only the user-info
 * pair. InitScreen sets the virtual screen to 800 by 480 at origin (0,0) and passes that size to
 * GUIHelper.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[Serializable]
public class ItemData
{
	public int id;
	public string name;
	
	public ItemData()
	{
		this.id = 0;
		this.name = string.Empty;
	}
	
	/// <summary>
	/// Copies field by field into this existing instance instead of replacing the reference, so
	/// code already holding this object sees the new values; passing null throws
	/// NullReferenceException.
	/// </summary>
	public void SetItemData(ItemData data)
	{
		this.id = data.id;
		this.name = data.name;
	}
}
[Serializable]
public class LocationAppearanceData
{
	public int id;
	public Enums.Location locationId;
	public Enums.LotteryFrame lotteryFrame;	//とりあえずLotteryFrameもここにいれとく
	public int rarityPos;
	public bool isAppearance;
	public int charaId;
	
	public LocationAppearanceData()
	{
		this.id = 0;
		this.locationId = Enums.Location.Null;
		this.lotteryFrame = Enums.LotteryFrame.Null;
		this.rarityPos = 0;
		this.isAppearance = false;
		this.charaId = 0;
	}
	
	/// <summary>
	/// Same copy pattern as the other records, covering all six fields including the appearance
	/// flag and the chara id.
	/// </summary>
	public void SetLocationAppearanceData(LocationAppearanceData data)
	{
		this.id = data.id;
		this.locationId = data.locationId;
		this.lotteryFrame = data.lotteryFrame;
		this.rarityPos = data.rarityPos;
		this.isAppearance = data.isAppearance;
		this.charaId = data.charaId;
	}
}
[Serializable]
public class LocationData
{
	public Enums.Location id;
	public string name;
	
	public LocationData()
	{
		this.id = Enums.Location.Null;
		this.name = string.Empty;
	}
	
	public void SetLocationData(LocationData data)
	{
		this.id = data.id;
		this.name = data.name;
	}
}
[Serializable]
public class OptionData
{
	public bool isHelp;
	public bool isMute;
	public bool isVibration;
	public bool isHardMode;
	
	public OptionData()
	{
		this.isHelp = false;		
		this.isMute = false;
		this.isVibration = false;
		this.isHardMode = false;
	}
	
	/// <summary>
	/// All four flags are copied together, so one call replaces the whole option set; the
	/// constructor defaults every flag to false.
	/// </summary>
	public void SetOptionData(OptionData data)
	{
		this.isHelp = data.isHelp;
		this.isMute = data.isMute;
		this.isVibration = data.isVibration;
		this.isHardMode = data.isHardMode;
	}
}
[Serializable]
public class RewardData
{
	public int id;
	public string name;
	public int itemId;
	public int num;
	
	public RewardData()
	{
		this.id = 0;
		this.name = string.Empty;
		this.itemId = 0;
		this.num = 0;
	}
	
	public void SetRewardData(RewardData data)
	{
		this.id = data.id;
		this.name = data.name;
		this.itemId = data.itemId;
		this.num = data.num;
	}
}
public class GlobalData
{
	public static AppCCloud appCCloud;
	public static bool send_error = false;
	
    public static bool isInitUserInfoData = false;
	/// <summary>
	/// Starts non-null; Init swaps in a fresh instance and clears isInitUserInfoData at the same
	/// time, so the flag and the object are reset as a pair.
	/// </summary>
	public static UserInfoData userInfoData = new UserInfoData();
	
	//jsonDataからインポートしたデータリストが入る
	public static bool isDebug = false;
	public static List<CharaData> charaData = new List<CharaData>();
	public static List<DuraData> duraData = new List<DuraData>();
	public static List<LocationData> locationData = new List<LocationData>();
	public static List<LocationAppearanceData> locationAppearanceData = new List<LocationAppearanceData>();
	public static List<ItemData> itemData = new List<ItemData>();
	public static List<RewardData> rewardData = new List<RewardData>();
	public static List<RewardPatternData> rewardPatternData = new List<RewardPatternData>();
	
	//抽選済キャラクターデータ
	public static List<CharaData> selectStageCharactersList1 = new List<CharaData>();
	public static List<CharaData> selectStageCharactersList2 = new List<CharaData>();
	public static List<CharaData> selectStageCharactersList3 = new List<CharaData>();
	public static List<CharaData> selectStageCharactersList4 = new List<CharaData>();
	//抽選キャラクターデータ
	public static List<CharaData> selectStageCharacters1 = new List<CharaData>();
	public static List<CharaData> selectStageCharacters2 = new List<CharaData>();
	public static List<CharaData> selectStageCharacters3 = new List<CharaData>();
	public static List<CharaData> selectStageCharacters4 = new List<CharaData>();
	
	//選択したステージナンバー
	public static Enums.Location selectLocation = Enums.Location.Null;
	public static Enums.LotteryFrame selectLotteryFrame = Enums.LotteryFrame.Null;
	//選択したキャラクターリスト
	public static List<CharaData> selectCharaDatas = new List<CharaData>();
	//選択したキャラクター
	public static CharaData selectCharaData = null;
	//選択した素材（デュラッドかシーラカンス)
	public static DuraData selectDuraData = null;
	
	//オプションデータ
	public static OptionData optionData = null;
	
	public static bool isTutorial = false;
	
	//Open判定
	public static bool islocationId1Open = false;
	public static bool islocationId2Open = false;
	public static bool islocationId3Open = false;
	public static bool islocationId4Open = false;
	public static bool isTwitterPush = false;  //duradorattaからtwitter投稿ぺジに飛ぶ
	
	public static int lastYear = 0;
	public static int lastMonth = 0;
	public static int lastDay = 0;
	/// <summary>
	/// DateTime.Now is read once, when GlobalData's static fields are first initialized, not on
	/// each access; the separate year, month and day fields start at 0 and are not derived from it.
	/// </summary>
	public static DateTime lastDate = DateTime.Now;
	
	public static int totalScore = 0;
	public static int normalModeTotalScore = 0;
	public static int hardModeTotalScore = 0;
	public static int getRewardTotalScore = 0;
	public static int getRewardTotalPotion = 0;
	public static int getRewardTotalChum = 0;
	public static int getHitTotalScore = 0;
	public static bool isPurchaseSuccess = false;
	public static bool isPurchaseMode = false;
	public static bool isDebugDisp = false;
	public static bool isFever = false;	//がっちゃガチャフィーバー管理用
	/// <summary>
	/// A non-generic Queue stores object, so whatever is dequeued must be cast back by the reader;
	/// the count beside it is a separate integer and is not kept in step with Queue.Count here.
	/// </summary>
	public static Queue duraKindQueue = new Queue();	//キューを使ってキャラを選択
	public static int duraKindCount = 0;	//キューを使ってキャラを選択
	
	//Admobバナーの順番管理用
	public static int bannerNo = -1;
	/// <summary>
	/// These float fields stay 0 until InitScreen runs, so GetScreenAreaRect returns an empty rect
	/// before then.
	/// </summary>
	public static float screenWidth;
	public static float screenHeight;
	public static float screenPosX;
	public static float screenPosY;
	
	//Admobバナーの表示位置管理用
	public static float bannerPosX;
	public static float bannerPosY;
	
	public static void Init()
	{
	    isInitUserInfoData = false;
	    userInfoData = new UserInfoData();
	}
	
	/// <summary>
	/// The four screen fields are assigned before GUIHelper.Init, so GUIHelper gets the same 800 by
	/// 480 size that GetScreenAreaRect later reports.
	/// </summary>
	public static void InitScreen()
	{
		screenWidth = 800;
		screenHeight = 480;
		screenPosX = 0f;
		screenPosY = 0f;
		GUIHelper.Init(screenWidth, screenHeight);
	}
	
	//--------------------
	// 全体エリア
 	//--------------------
	public static Rect GetScreenAreaRect()
	{
		return new Rect(screenPosX, screenPosY, screenWidth, screenHeight);
	}
	
	//--------------------
	// 共通部品の置き場
 	//--------------------
	public static Rect GetCommonAreaRect()
	{
		// Size comes from Consts and does not depend on the screen size; only the origin follows
		// screenPosX and screenPosY, which are (0,0) after InitScreen.
		float width = Consts.CommonAreaWidth;
		float height = Consts.CommonAreaHeight;
		
		float x = screenPosX;
		float y = screenPosY;
		return new Rect(x, y, width, height);
	}
	
	//--------------
	//ページ内側エリア
	//--------------
	public static Rect GetPageAreaRect()
	{
		
		// A fixed 950 by 480 rect at (0,0) that reads no screen fields; with InitScreen's values
		// it is 150 units wider than the 800-unit screen.
		float width = 950f;
		float height = 480f;
		
		float x = 0f;
		float y = 0f;
		
		return new Rect(x, y, width, height);
	}
	
	//--------------
	//ウィンドウエリア
	//--------------
	public static Rect GetWindowAreaRect()
	{
		// Returns the same rect as the full screen area; Rect is a struct, so each caller gets its
		// own copy.
		return GetScreenAreaRect();
	}
}
