/*
 * Loads seven comma-separated tables one file at a time, parses them into the GlobalData lists,
 * links the records to each other, then raises the static isSetAllData flag. Start clears old data
 * and prepares the first file's enumerator. Update does nothing until SaveAndLoad.isStart is true;
 * after that each stage starts the shared TextFileRead's coroutine, waits for it to stop running,
 * keeps its text and prepares the next file. Once all seven texts are held, Read runs once: it
 * parses the tables in a fixed order, then attaches reward patterns to dura records, and dura and
 * location appearance records to characters.
 */
using UnityEngine;
using System.Collections;

public class TextRead : MonoBehaviour 
{
	/// <summary>
	/// Raw text of each table, kept from its load stage until Read parses it.
	/// </summary>
	private string charaTxt = string.Empty;
	private string duraTxt = string.Empty;
	private string locationTxt = string.Empty;
	private string locationAppearanceTxt = string.Empty;
	private string itemTxt = string.Empty;
	private string rewardTxt = string.Empty;
	private string rewardPatternTxt = string.Empty;
	
	/// <summary>
	/// Enumerator of the file currently being loaded; it is null after the last stage finishes.
	/// </summary>
	public System.Collections.IEnumerator m_Enumerator ;
	
	/// <summary>
	/// One reader is reused for every file; each stage reads GetText right after its load stops and
	/// before the next file's load is created.
	/// </summary>
	public TextFileRead file = new TextFileRead();
	
	/// <summary>
	/// Per-table load flags, set in file order; Update works on the first table whose flag is still
	/// false.
	/// </summary>
	public bool isGetCharaData ;
	public bool isGetDuraData ;
	public bool isGetLocationData ;
	public bool isGetLocationAppearanceData ;
	public bool isGetItemData;
	public bool isGetRewardData;
	public bool isGetRewardPattenData;
	/// <summary>
	/// Ensures Read runs only once after all texts are in.
	/// </summary>
	public bool isRead ;
	/// <summary>
	/// Set by the three linking methods at the end of Read; isSetAllData is raised only when all
	/// three are true.
	/// </summary>
	public bool isSetDuraData ;
	public bool isSetLocationAppearanceData;
	public bool isSetRewardPattemData;
	/// <summary>
	/// Static, so other components can poll it without a reference; Start resets it to false.
	/// </summary>
	public static bool isSetAllData = false;
	/// <summary>
	/// True from starting a stage's coroutine until seeing it finish, so each enumerator is started
	/// only once.
	/// </summary>
	private bool isStartCoroutine ;
	
	// Use this for initialization
	void Start () 
	{
		// Cleared so that reloading this scene does not append a second copy of any table.
		if (GlobalData.charaData != null) GlobalData.charaData.Clear();
		if (GlobalData.duraData != null) GlobalData.duraData.Clear();
		if (GlobalData.locationData != null) GlobalData.locationData.Clear();
		if (GlobalData.locationAppearanceData != null) GlobalData.locationAppearanceData.Clear();
		if (GlobalData.itemData != null) GlobalData.itemData.Clear();
		if (GlobalData.rewardData != null) GlobalData.rewardData.Clear();
		if (GlobalData.rewardPatternData != null) GlobalData.rewardPatternData.Clear();
		
		isGetCharaData = false;
		isGetDuraData = false;
		isGetLocationData = false;
		isGetLocationAppearanceData = false;
		isGetItemData = false;
		isGetRewardData = false;
		isGetRewardPattenData = false;
		isRead = false;
		isSetDuraData = false;
		isSetLocationAppearanceData = false;
		isSetRewardPattemData = false;
		isSetAllData = false;
		
		isStartCoroutine = false;
		
		// A fresh reader replaces the field initializer's one. The Ossan.txt enumerator is created
		// here, but Update only starts it once SaveAndLoad.isStart is true.
		file = new TextFileRead();
		
		m_Enumerator = file.LoadText("Ossan.txt");
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Loading is held back until SaveAndLoad.isStart is true.
		if (!SaveAndLoad.isStart)
			return;
		
		// Stages are chained with else-if, so only one stage is handled per frame, in the order
		// Ossan, DuraAll, Location, LocationAppearanceList, Item, Reward, RewardPattern.
		if (!isGetCharaData)
		{
			// A null enumerator returns from Update entirely, which also skips the checks at the
			// end.
			if (m_Enumerator == null)
			{
				return;
			}

			//終了していない場合には
			if (!file.GetIsPlayCoroutine() && !isStartCoroutine)
			{
				isStartCoroutine = true;
				//コルーチンの開始
				StartCoroutine(m_Enumerator);
			}
			
			//終了している場合には
			if (!file.GetIsPlayCoroutine() && isStartCoroutine)
			{
				// Finished: the flag moves work to the next stage on the following frame, the text
				// is kept, and the enumerator is replaced by the next file's.
				DebugUtils.Log("true.");
				
				isGetCharaData = true;
				isStartCoroutine = false;
				
				charaTxt = file.GetText() ;
				
				StopCoroutine(m_Enumerator);
				
				m_Enumerator = file.LoadText("DuraAll.txt");
			}
			else
			{
				// Logged on each frame this stage is not yet finished.
				DebugUtils.Log("false.");
			}
		}
		else if (!isGetDuraData)
		{
			if (m_Enumerator == null)
			{
				return;
			}

			//終了していない場合には
			if (!file.GetIsPlayCoroutine() && !isStartCoroutine)
			{
				isStartCoroutine = true;
				//コルーチンの開始
				StartCoroutine(m_Enumerator);
			}
			
			//終了している場合には
			if (!file.GetIsPlayCoroutine() && isStartCoroutine)
			{
				DebugUtils.Log("true.");
				
				isGetDuraData = true;
				isStartCoroutine = false;
				
				duraTxt = file.GetText() ;
				
				StopCoroutine(m_Enumerator);
				
				m_Enumerator = file.LoadText("Location.txt");
			}
			else
			{
				DebugUtils.Log("false.");
			}
		}
		else if (!isGetLocationData)
		{
			if (m_Enumerator == null)
			{
				return;
			}

			//終了していない場合には
			if (!file.GetIsPlayCoroutine() && !isStartCoroutine)
			{
				isStartCoroutine = true;
				//コルーチンの開始
				StartCoroutine(m_Enumerator);
			}
			
			//終了している場合には
			if (!file.GetIsPlayCoroutine() && isStartCoroutine)
			{
				DebugUtils.Log("true.");
				
				isGetLocationData = true;
				isStartCoroutine = false;
				
				locationTxt = file.GetText() ;
				
				StopCoroutine(m_Enumerator);
				
				m_Enumerator = file.LoadText("LocationAppearanceList.txt");
			}
			else
			{
				DebugUtils.Log("false.");
			}
		}
		else if (!isGetLocationAppearanceData)
		{
			if (m_Enumerator == null)
			{
				return;
			}

			//終了していない場合には
			if (!file.GetIsPlayCoroutine() && !isStartCoroutine)
			{
				isStartCoroutine = true;
				//コルーチンの開始
				StartCoroutine(m_Enumerator);
			}
			
			//終了している場合には
			if (!file.GetIsPlayCoroutine() && isStartCoroutine)
			{
				DebugUtils.Log("true.");
				
				isGetLocationAppearanceData = true;
				isStartCoroutine = false;
				
				locationAppearanceTxt = file.GetText() ;
				
				StopCoroutine(m_Enumerator);
				
				m_Enumerator = file.LoadText("Item.txt");
			}
			else
			{
				DebugUtils.Log("false.");
			}
		}
		else if (!isGetItemData)
		{
			if (m_Enumerator == null)
			{
				return;
			}

			//終了していない場合には
			if (!file.GetIsPlayCoroutine() && !isStartCoroutine)
			{
				isStartCoroutine = true;
				//コルーチンの開始
				StartCoroutine(m_Enumerator);
			}
			
			//終了している場合には
			if (!file.GetIsPlayCoroutine() && isStartCoroutine)
			{
				DebugUtils.Log("true.");
				
				isGetItemData = true;
				isStartCoroutine = false;
				
				itemTxt = file.GetText() ;
				
				StopCoroutine(m_Enumerator);
				
				m_Enumerator = file.LoadText("Reward.txt");
			}
			else
			{
				DebugUtils.Log("false.");
			}
		}
		else if (!isGetRewardData)
		{
			if (m_Enumerator == null)
			{
				return;
			}

			//終了していない場合には
			if (!file.GetIsPlayCoroutine() && !isStartCoroutine)
			{
				isStartCoroutine = true;
				//コルーチンの開始
				StartCoroutine(m_Enumerator);
			}
			
			//終了している場合には
			if (!file.GetIsPlayCoroutine() && isStartCoroutine)
			{
				DebugUtils.Log("true.");
				
				isGetRewardData = true;
				isStartCoroutine = false;
				
				rewardTxt = file.GetText() ;
				
				StopCoroutine(m_Enumerator);
				
				m_Enumerator = file.LoadText("RewardPattern.txt");
			}
			else
			{
				DebugUtils.Log("false.");
			}
		}
		else if (!isGetRewardPattenData)
		{
			if (m_Enumerator == null)
			{
				return;
			}

			//終了していない場合には
			if (!file.GetIsPlayCoroutine() && !isStartCoroutine)
			{
				isStartCoroutine = true;
				//コルーチンの開始
				StartCoroutine(m_Enumerator);
			}
			
			//終了している場合には
			if (!file.GetIsPlayCoroutine() && isStartCoroutine)
			{
				DebugUtils.Log("true.");
				
				isGetRewardPattenData = true;
				isStartCoroutine = false;
				
				rewardPatternTxt = file.GetText() ;
				
				StopCoroutine(m_Enumerator);
				
				// Last stage: there is no further file, so the enumerator is cleared.
				m_Enumerator = null;
			}
			else
			{
				DebugUtils.Log("false.");
			}
		}
		
		// Runs once every load flag is set; isRead keeps Read from adding the rows a second time.
		if (isGetCharaData && isGetDuraData && isGetLocationData && isGetLocationAppearanceData && isGetItemData && isGetRewardData && isGetRewardPattenData && !isRead)
		{
			isRead = true;
			Read();
		}
		
		// All three link flags are set at the end of Read, so isSetAllData turns true in the same
		// Update call that ran Read.
		if (isSetRewardPattemData && isSetDuraData && isSetLocationAppearanceData)
		{
			isSetAllData = true;
		}
	}
	
	/// <summary>
	/// Parses the seven texts in load order and appends one record per data row to each GlobalData
	/// list; the lists must already exist, since Add is called with no null check. Every table
	/// follows one pattern: split into lines, skip the header and the final piece, split each row
	/// into columns read from index 1, and use a default for empty fields.
	/// </summary>
	void Read () 
	{
		string[] charaTxt_Array ;
		// Splits on CRLF into at most KindNum+1 pieces. The last piece holds whatever follows the
		// last split and is skipped along with the header line. An empty text yields a single
		// empty piece, which is skipped, so nothing is added.
		charaTxt_Array = charaTxt.Split(new string[] { "\r\n" }, Consts.OssanDataKindNum + 1, System.StringSplitOptions.None);
		
		string[] charaData_Array ;
		int ct = 0;
		foreach(string str in charaTxt_Array) 
		{
			//1行目と最後は読み込まない
			if (ct == 0 ||
				ct == charaTxt_Array.Length - 1)
			{
				ct ++;
				continue;
			}
			
			// Column 0 is never read. An empty field gets a default, but a non-numeric field makes
			// int.Parse or float.Parse throw. That ends Read before the link flags are set, so
			// isSetAllData stays false. A row with fewer columns than the code indexes throws in
			// the same way.
			charaData_Array = str.Split(new char[] { ',' }, Consts.OssanDataCulumnNum, System.StringSplitOptions.None);
			
            //CharaData
            CharaData chara = new CharaData();
            chara.id = charaData_Array[1] != string.Empty ? int.Parse(charaData_Array[1].ToString()) : 0;
            chara.name = charaData_Array[2] != string.Empty ? charaData_Array[2] : string.Empty;
            chara.texName = charaData_Array[3] != string.Empty ? charaData_Array[3] : string.Empty;
            // An empty rarity becomes -1, cast to the enum.
            chara.rarity = (Enums.CharaRarity)(charaData_Array[4] != string.Empty ? int.Parse(charaData_Array[4]) : -1);
            // The files store line breaks as a backslash followed by n; these are turned into real
            // newlines.
            chara.description = charaData_Array[5] != string.Empty ? charaData_Array[5].Replace("\\n", "\n") : string.Empty;
            chara.condition = charaData_Array[6] != string.Empty ? charaData_Array[6] : string.Empty;
			// The invariant culture makes a dot the decimal separator under any device locale, so
			// 0.25 parses the same everywhere.
			chara.proba1 = charaData_Array[7] != string.Empty ? float.Parse(charaData_Array[7], System.Globalization.CultureInfo.InvariantCulture) : 0f;
			chara.proba2 = charaData_Array[8] != string.Empty ? float.Parse(charaData_Array[8], System.Globalization.CultureInfo.InvariantCulture) : 0f;
            GlobalData.charaData.Add(chara);
			
			ct ++;
		}
		
		charaTxt_Array = duraTxt.Split(new string[] { "\r\n" }, Consts.DuraDataKindNum + 1, System.StringSplitOptions.None);
		
		ct = 0;
		foreach(string str in charaTxt_Array) 
		{
			//1行目と最後は読み込まない
			if (ct == 0 ||
				ct == charaTxt_Array.Length - 1)
			{
				ct ++;
				continue;
			}
			
			charaData_Array = str.Split(new char[] { ',' }, Consts.DuraDataCulumnNum, System.StringSplitOptions.None);
			
			//DuraData
			DuraData dura = new DuraData();
			dura.no = charaData_Array[1] != string.Empty ? int.Parse(charaData_Array[1]) : 0;
			dura.texId = charaData_Array[2] != string.Empty ? int.Parse(charaData_Array[2]) : 0;
            dura.name = charaData_Array[3] != string.Empty ? charaData_Array[3] : string.Empty;
            dura.texName = charaData_Array[4] != string.Empty ? charaData_Array[4] : string.Empty;
			dura.rarity = charaData_Array[5] != string.Empty ? int.Parse(charaData_Array[5]) : 0;
			// Runs after rarity is set, because the text is derived from it.
			dura.rarityTxt = dura.GetRarityTxt();
			dura.description = charaData_Array[6] != string.Empty ? charaData_Array[6].Replace("\\n", "\n") : string.Empty;
			dura.condition = charaData_Array[7] != string.Empty ? charaData_Array[7] : string.Empty;
            dura.proba = charaData_Array[8] != string.Empty ? float.Parse(charaData_Array[8], System.Globalization.CultureInfo.InvariantCulture) : 0f;
			dura.charaId = charaData_Array[9] != string.Empty ? int.Parse(charaData_Array[9]) : 0;
			dura.locationId = (Enums.Location)(charaData_Array[10] != string.Empty ? int.Parse(charaData_Array[10]) : 0);
			dura.point = charaData_Array[11] != string.Empty ? int.Parse(charaData_Array[11]) : 0;
			dura.rewardPattenId = charaData_Array[12] != string.Empty ? int.Parse(charaData_Array[12]) : 0;
                dura.mode = (Enums.Mode)(charaData_Array[13] != string.Empty ? int.Parse(charaData_Array[13]) : 0);
            // Saved count for each dura, stored under the key "dura" plus its number; for example,
            // dura12 for no 12.
            dura.getCount = PlayerSave.GetInt("dura" + dura.no);
			GlobalData.duraData.Add(dura);
			
			ct ++;
		}
		
		charaTxt_Array = locationTxt.Split(new string[] { "\r\n" }, Consts.LocationDataKindNum + 1, System.StringSplitOptions.None);
		
		ct = 0;
		foreach(string str in charaTxt_Array) 
		{
			//1行目と最後は読み込まない
			if (ct == 0 ||
				ct == charaTxt_Array.Length - 1)
			{
				ct ++;
				continue;
			}
			
			charaData_Array = str.Split(new char[] { ',' }, Consts.LocationDataCulumnNum, System.StringSplitOptions.None);
			
            //LocationData
            LocationData location = new LocationData();
            // An empty id becomes -1, cast to Location.
            location.id = (Enums.Location)(charaData_Array[1] != string.Empty ? int.Parse(charaData_Array[1]) : -1);
            location.name = charaData_Array[2] != string.Empty ? charaData_Array[2] : string.Empty;
            GlobalData.locationData.Add(location);
			
			ct ++;
		}
		
		charaTxt_Array = locationAppearanceTxt.Split(new string[] { "\r\n" }, Consts.LocationAppearanceDataKindNum + 1, System.StringSplitOptions.None);
		
		ct = 0;
		foreach(string str in charaTxt_Array) 
		{
			//1行目と最後は読み込まない
			if (ct == 0 ||
				ct == charaTxt_Array.Length - 1)
			{
				ct ++;
				continue;
			}
			
			charaData_Array = str.Split(new char[] { ',' }, Consts.LocationAppearanceDataCulumnNum, System.StringSplitOptions.None);
			
			//LocationAppearanceData
			LocationAppearanceData locationAppearance = new LocationAppearanceData();
			locationAppearance.id = charaData_Array[1] != string.Empty ? int.Parse(charaData_Array[1]) : 0;
			locationAppearance.locationId = (Enums.Location)(charaData_Array[2] != string.Empty ? int.Parse(charaData_Array[2]) : -1);
			locationAppearance.lotteryFrame = (Enums.LotteryFrame)(charaData_Array[3] != string.Empty ? int.Parse(charaData_Array[3]) : 0);
			locationAppearance.rarityPos = charaData_Array[4] != string.Empty ? int.Parse(charaData_Array[4]) : 0;
			// An empty cell reads as false; any other value goes through BoolHelper.Parse.
			locationAppearance.isAppearance = charaData_Array[5] != string.Empty ? BoolHelper.Parse(charaData_Array[5]) : false;
			locationAppearance.charaId = charaData_Array[6] != string.Empty ? int.Parse(charaData_Array[6]) : 0;
			GlobalData.locationAppearanceData.Add(locationAppearance);
			
			ct ++;
		}
		
		charaTxt_Array = itemTxt.Split(new string[] { "\r\n" }, Consts.ItemDataKindNum + 1, System.StringSplitOptions.None);
		
		ct = 0;
		foreach(string str in charaTxt_Array) 
		{
			//1行目と最後は読み込まない
			if (ct == 0 ||
				ct == charaTxt_Array.Length - 1)
			{
				ct ++;
				continue;
			}
			
			charaData_Array = str.Split(new char[] { ',' }, Consts.ItemDataCulumnNum, System.StringSplitOptions.None);
			
			//ItemData
			ItemData item = new ItemData();
			item.id = charaData_Array[1] != string.Empty ? int.Parse(charaData_Array[1]) : 0;
			item.name = charaData_Array[2] != string.Empty ? charaData_Array[2] : string.Empty;
			GlobalData.itemData.Add(item);
			
			ct ++;
		}
		
		charaTxt_Array = rewardTxt.Split(new string[] { "\r\n" }, Consts.RewardDataKindNum + 1, System.StringSplitOptions.None);
		
		ct = 0;
		foreach(string str in charaTxt_Array) 
		{
			//1行目と最後は読み込まない
			if (ct == 0 ||
				ct == charaTxt_Array.Length - 1)
			{
				ct ++;
				continue;
			}
			
			charaData_Array = str.Split(new char[] { ',' }, Consts.RewardDataCulumnNum, System.StringSplitOptions.None);
			
			//RewardData
			RewardData reward = new RewardData();
			reward.id = charaData_Array[1] != string.Empty ? int.Parse(charaData_Array[1]) : 0;
			reward.name = charaData_Array[2] != string.Empty ? charaData_Array[2] : string.Empty;
			reward.itemId = charaData_Array[3] != string.Empty ? int.Parse(charaData_Array[3]) : 0;
			reward.num = charaData_Array[4] != string.Empty ? int.Parse(charaData_Array[4]) : 0;
			GlobalData.rewardData.Add(reward);
			
			ct ++;
		}
		
		// Parsed after the reward table because GetRewardData searches GlobalData.rewardData; in
		// the other order every slot would get a blank reward.
		charaTxt_Array = rewardPatternTxt.Split(new string[] { "\r\n" }, Consts.RewardPatternDataKindNum + 1, System.StringSplitOptions.None);
		
		ct = 0;
		foreach(string str in charaTxt_Array) 
		{
			//1行目と最後は読み込まない
			if (ct == 0 ||
				ct == charaTxt_Array.Length - 1)
			{
				ct ++;
				continue;
			}
			
			charaData_Array = str.Split(new char[] { ',' }, Consts.RewardPatternDataCulumnNum, System.StringSplitOptions.None);
			
			//RewardPatternData
			RewardPatternData rewardPattern = new RewardPatternData();
			rewardPattern.id = charaData_Array[1] != string.Empty ? int.Parse(charaData_Array[1]) : 0;
			rewardPattern.getCount1 = charaData_Array[2] != string.Empty ? int.Parse(charaData_Array[2]) : 0;
			rewardPattern.rewardId1 = charaData_Array[3] != string.Empty ? int.Parse(charaData_Array[3]) : 0;
			// Each of the ten slots stores a count, a reward id and a copy of the matching reward
			// record.
			rewardPattern.rewardData1 = GetRewardData(rewardPattern.rewardId1);
			rewardPattern.getCount2 = charaData_Array[4] != string.Empty ? int.Parse(charaData_Array[4]) : 0;
			rewardPattern.rewardId2 = charaData_Array[5] != string.Empty ? int.Parse(charaData_Array[5]) : 0;
			rewardPattern.rewardData2 = GetRewardData(rewardPattern.rewardId2);
			rewardPattern.getCount3 = charaData_Array[6] != string.Empty ? int.Parse(charaData_Array[6]) : 0;
			rewardPattern.rewardId3 = charaData_Array[7] != string.Empty ? int.Parse(charaData_Array[7]) : 0;
			rewardPattern.rewardData3 = GetRewardData(rewardPattern.rewardId3);
			rewardPattern.getCount4 = charaData_Array[8] != string.Empty ? int.Parse(charaData_Array[8]) : 0;
			rewardPattern.rewardId4 = charaData_Array[9] != string.Empty ? int.Parse(charaData_Array[9]) : 0;
			rewardPattern.rewardData4 = GetRewardData(rewardPattern.rewardId4);
			rewardPattern.getCount5 = charaData_Array[10] != string.Empty ? int.Parse(charaData_Array[10]) : 0;
			rewardPattern.rewardId5 = charaData_Array[11] != string.Empty ? int.Parse(charaData_Array[11]) : 0;
			rewardPattern.rewardData5 = GetRewardData(rewardPattern.rewardId5);
			rewardPattern.getCount6 = charaData_Array[12] != string.Empty ? int.Parse(charaData_Array[12]) : 0;
			rewardPattern.rewardId6 = charaData_Array[13] != string.Empty ? int.Parse(charaData_Array[13]) : 0;
			rewardPattern.rewardData6 = GetRewardData(rewardPattern.rewardId6);
			rewardPattern.getCount7 = charaData_Array[14] != string.Empty ? int.Parse(charaData_Array[14]) : 0;
			rewardPattern.rewardId7 = charaData_Array[15] != string.Empty ? int.Parse(charaData_Array[15]) : 0;
			rewardPattern.rewardData7 = GetRewardData(rewardPattern.rewardId7);
			rewardPattern.getCount8 = charaData_Array[16] != string.Empty ? int.Parse(charaData_Array[16]) : 0;
			rewardPattern.rewardId8 = charaData_Array[17] != string.Empty ? int.Parse(charaData_Array[17]) : 0;
			rewardPattern.rewardData8 = GetRewardData(rewardPattern.rewardId8);
			rewardPattern.getCount9 = charaData_Array[18] != string.Empty ? int.Parse(charaData_Array[18]) : 0;
			rewardPattern.rewardId9 = charaData_Array[19] != string.Empty ? int.Parse(charaData_Array[19]) : 0;
			rewardPattern.rewardData9 = GetRewardData(rewardPattern.rewardId9);
			rewardPattern.getCount10 = charaData_Array[20] != string.Empty ? int.Parse(charaData_Array[20]) : 0;
			rewardPattern.rewardId10 = charaData_Array[21] != string.Empty ? int.Parse(charaData_Array[21]) : 0;
			rewardPattern.rewardData10 = GetRewardData(rewardPattern.rewardId10);
			GlobalData.rewardPatternData.Add(rewardPattern);
			
			ct ++;
		}
		
		DebugUtils.Log("TextReadComplete");
		
		// Linking runs only after every list is filled, and each method raises its own flag toward
		// isSetAllData.
		SetDuraInRewardPatternData();
		
		SetCharaInDuraData();
		
		SetCharaInlocationAppearanceData();
		
	}
	
	/// <summary>
	/// Joins the strings with a newline after each one, including the last: {"a","b"} gives a,
	/// newline, b, newline, and an empty array gives an empty string.
	/// </summary>
	private string ReplaceString (string[] strs)
	{
		string retStr = string.Empty;
		string retReplace = "\n";
		foreach(string str in strs)
		{
			retStr = retStr + str + retReplace ;
		}
		return retStr;
	}
	
	/// <summary>
	/// Returns a new RewardData, filled through SetRewardData from the first reward with this id.
	/// If none matches, the new record stays blank, so callers never get null.
	/// </summary>
	public RewardData GetRewardData(int id)
	{
		RewardData rewardData = new RewardData();
		
		foreach(RewardData locData in GlobalData.rewardData)
		{
			if (locData.id == id)
			{
				rewardData.SetRewardData(locData);
				break;
			}
		}
		
		return rewardData;
	}
	
	/// <summary>
	/// For each dura, the first reward pattern matching its rewardPattenId is passed to its
	/// rewardPattenData; a dura with no match is left unchanged.
	/// </summary>
	private void SetDuraInRewardPatternData()
	{
		foreach(DuraData dura in GlobalData.duraData)
		{
			foreach(RewardPatternData reward in GlobalData.rewardPatternData)
			{
				if (reward.id == dura.rewardPattenId)
				{
					dura.rewardPattenData.SetRewardPatternData(reward);
					break;
				}
			}
		}
		
		isSetRewardPattemData = true;
		
		DebugUtils.Log("SetDuraInRewardPatternDataComplete");
		
	}
	
	/// <summary>
	/// Appends every dura whose charaId equals a character's id to that character's list. The scan
	/// covers every pairing of character and dura, and a character with no match keeps its list
	/// unchanged.
	/// </summary>
	private void SetCharaInDuraData()
	{
		foreach(CharaData chara in GlobalData.charaData)
		{
			foreach(DuraData dura in GlobalData.duraData)
			{
				if (chara.id == dura.charaId)
				{
					chara.dura.Add(dura);
				}
			}
		}
		
		isSetDuraData = true;
		
		DebugUtils.Log("SetCharaInDuraDataComplete");
		
	}
	
	/// <summary>
	/// Same matching as SetCharaInDuraData, here on the charaId of the location appearance records.
	/// </summary>
	private void SetCharaInlocationAppearanceData()
	{
		foreach(CharaData chara in GlobalData.charaData)
		{
			foreach(LocationAppearanceData lcappear in GlobalData.locationAppearanceData)
			{
				if (chara.id == lcappear.charaId)
				{
					chara.locationAppearance.Add(lcappear);
				}
			}
		}
		
		isSetLocationAppearanceData = true;
		
		DebugUtils.Log("SetCharaInlocationAppearanceDataComplete");
		
	}
}
