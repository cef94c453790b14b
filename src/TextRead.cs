using UnityEngine;
using System.Collections;

/// <summary>
/// Loads the seven table files one after another, each only once the previous one has finished,
/// then parses them all together.
/// </summary>
public class TextRead : MonoBehaviour 
{
	private string charaTxt = string.Empty;
	private string duraTxt = string.Empty;
	private string locationTxt = string.Empty;
	private string locationAppearanceTxt = string.Empty;
	private string itemTxt = string.Empty;
	private string rewardTxt = string.Empty;
	private string rewardPatternTxt = string.Empty;
	
	public System.Collections.IEnumerator m_Enumerator ;
	
	public TextFileRead file = new TextFileRead();
	
	public bool isGetCharaData ;
	public bool isGetDuraData ;
	public bool isGetLocationData ;
	public bool isGetLocationAppearanceData ;
	public bool isGetItemData;
	public bool isGetRewardData;
	public bool isGetRewardPattenData;
	public bool isRead ;
	public bool isSetDuraData ;
	public bool isSetLocationAppearanceData;
	public bool isSetRewardPattemData;
	/// <summary>
	/// Static, so other scenes can poll it; it becomes true only after all three cross-link passes
	/// in Read have run.
	/// </summary>
	public static bool isSetAllData = false;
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
		
		file = new TextFileRead();
		
		// Only the enumerator is created here; it is not run until Update sees
		// SaveAndLoad.isStart.
		m_Enumerator = file.LoadText("Ossan.txt");
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Nothing loads until the save data reports it has started.
		if (!SaveAndLoad.isStart)
			return;
		
		// Each branch handles one file in a fixed order, so only one load is ever in flight and
		// the shared file object is never used twice at once.
		if (!isGetCharaData)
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
				
				isGetCharaData = true;
				isStartCoroutine = false;
				
				charaTxt = file.GetText() ;
				
				StopCoroutine(m_Enumerator);
				
				// The next file's enumerator is created here and started on a later frame.
				m_Enumerator = file.LoadText("DuraAll.txt");
			}
			else
			{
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
				
				// Null marks the end of the chain, so the null checks above return early from then
				// on.
				m_Enumerator = null;
			}
			else
			{
				DebugUtils.Log("false.");
			}
		}
		
		// isRead makes parsing run exactly once, even though Update keeps calling.
		if (isGetCharaData && isGetDuraData && isGetLocationData && isGetLocationAppearanceData && isGetItemData && isGetRewardData && isGetRewardPattenData && !isRead)
		{
			isRead = true;
			Read();
		}
		
		// Set only after Read has filled the tables and linked them.
		if (isSetRewardPattemData && isSetDuraData && isSetLocationAppearanceData)
		{
			isSetAllData = true;
		}
	}
	
	/// <summary>
	/// Each table skips its first line as a header and its last entry as whatever follows the final
	/// line break, so every file must end with a line break. The split count caps the number of
	/// lines; any lines past the cap stay joined to the last entry and are dropped.
	/// </summary>
	void Read () 
	{
		string[] charaTxt_Array ;
		// At most 16 entries, so at most 14 character rows.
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
			
			// The column limit puts any extra commas into the last field. Column 0 is never read,
			// and a row with fewer than 9 columns throws.
			charaData_Array = str.Split(new char[] { ',' }, Consts.OssanDataCulumnNum, System.StringSplitOptions.None);
			
            //CharaData
            CharaData data_1 = new CharaData();
            // Empty fields fall back to defaults; any other text must parse, or the whole load
            // throws.
            data_1.id = charaData_Array[1] != string.Empty ? int.Parse(charaData_Array[1].ToString()) : 0;
            data_1.name = charaData_Array[2] != string.Empty ? charaData_Array[2] : string.Empty;
            data_1.texName = charaData_Array[3] != string.Empty ? charaData_Array[3] : string.Empty;
            // An empty rarity becomes -1 cast to the enum.
            data_1.rarity = (Enums.CharaRarity)(charaData_Array[4] != string.Empty ? int.Parse(charaData_Array[4]) : -1);
            // The files store line breaks as a literal backslash n, which is turned into real ones
            // here.
            data_1.description = charaData_Array[5] != string.Empty ? charaData_Array[5].Replace("\\n", "\n") : string.Empty;
            data_1.condition = charaData_Array[6] != string.Empty ? charaData_Array[6] : string.Empty;
			data_1.proba1 = charaData_Array[7] != string.Empty ? float.Parse(charaData_Array[7], System.Globalization.CultureInfo.InvariantCulture) : 0f;
			data_1.proba2 = charaData_Array[8] != string.Empty ? float.Parse(charaData_Array[8], System.Globalization.CultureInfo.InvariantCulture) : 0f;
            GlobalData.charaData.Add(data_1);
			
			ct ++;
		}
		
		// At most 145 entries, so at most 143 collectible rows.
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
			DuraData data_2 = new DuraData();
			data_2.no = charaData_Array[1] != string.Empty ? int.Parse(charaData_Array[1]) : 0;
			data_2.texId = charaData_Array[2] != string.Empty ? int.Parse(charaData_Array[2]) : 0;
            data_2.name = charaData_Array[3] != string.Empty ? charaData_Array[3] : string.Empty;
            data_2.texName = charaData_Array[4] != string.Empty ? charaData_Array[4] : string.Empty;
			data_2.rarity = charaData_Array[5] != string.Empty ? int.Parse(charaData_Array[5]) : 0;
			// Derived straight after rarity is set, so the two stay in step.
			data_2.rarityTxt = data_2.GetRarityTxt();
			data_2.description = charaData_Array[6] != string.Empty ? charaData_Array[6].Replace("\\n", "\n") : string.Empty;
			data_2.condition = charaData_Array[7] != string.Empty ? charaData_Array[7] : string.Empty;
            data_2.proba = charaData_Array[8] != string.Empty ? float.Parse(charaData_Array[8], System.Globalization.CultureInfo.InvariantCulture) : 0f;
			data_2.charaId = charaData_Array[9] != string.Empty ? int.Parse(charaData_Array[9]) : 0;
			data_2.locationId = (Enums.Location)(charaData_Array[10] != string.Empty ? int.Parse(charaData_Array[10]) : 0);
			data_2.point = charaData_Array[11] != string.Empty ? int.Parse(charaData_Array[11]) : 0;
			data_2.rewardPattenId = charaData_Array[12] != string.Empty ? int.Parse(charaData_Array[12]) : 0;
                data_2.mode = (Enums.Mode)(charaData_Array[13] != string.Empty ? int.Parse(charaData_Array[13]) : 0);
            // The collected count comes from saved data keyed by "dura" plus the row number, e.g.
            // "dura12".
            data_2.getCount = PlayerSave.GetInt("dura" + data_2.no);
			GlobalData.duraData.Add(data_2);
			
			ct ++;
		}
		
		// At most 6 entries, so at most 4 location rows.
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
            LocationData data_3 = new LocationData();
            data_3.id = (Enums.Location)(charaData_Array[1] != string.Empty ? int.Parse(charaData_Array[1]) : -1);
            data_3.name = charaData_Array[2] != string.Empty ? charaData_Array[2] : string.Empty;
            GlobalData.locationData.Add(data_3);
			
			ct ++;
		}
		
		// At most 50 entries, so at most 48 appearance rows.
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
			LocationAppearanceData data_4 = new LocationAppearanceData();
			data_4.id = charaData_Array[1] != string.Empty ? int.Parse(charaData_Array[1]) : 0;
			data_4.locationId = (Enums.Location)(charaData_Array[2] != string.Empty ? int.Parse(charaData_Array[2]) : -1);
			data_4.lotteryFrame = (Enums.LotteryFrame)(charaData_Array[3] != string.Empty ? int.Parse(charaData_Array[3]) : 0);
			data_4.rarityPos = charaData_Array[4] != string.Empty ? int.Parse(charaData_Array[4]) : 0;
			data_4.isAppearance = charaData_Array[5] != string.Empty ? BoolHelper.Parse(charaData_Array[5]) : false;
			data_4.charaId = charaData_Array[6] != string.Empty ? int.Parse(charaData_Array[6]) : 0;
			GlobalData.locationAppearanceData.Add(data_4);
			
			ct ++;
		}
		
		// At most 5 entries, so at most 3 item rows.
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
			ItemData data_5 = new ItemData();
			data_5.id = charaData_Array[1] != string.Empty ? int.Parse(charaData_Array[1]) : 0;
			data_5.name = charaData_Array[2] != string.Empty ? charaData_Array[2] : string.Empty;
			GlobalData.itemData.Add(data_5);
			
			ct ++;
		}
		
		// At most 45 entries, so at most 43 reward rows.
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
			
			// Reward rows must be parsed before reward patterns, because GetRewardData looks them
			// up.
			charaData_Array = str.Split(new char[] { ',' }, Consts.RewardDataCulumnNum, System.StringSplitOptions.None);
			
			//RewardData
			RewardData data_6 = new RewardData();
			data_6.id = charaData_Array[1] != string.Empty ? int.Parse(charaData_Array[1]) : 0;
			data_6.name = charaData_Array[2] != string.Empty ? charaData_Array[2] : string.Empty;
			data_6.itemId = charaData_Array[3] != string.Empty ? int.Parse(charaData_Array[3]) : 0;
			data_6.num = charaData_Array[4] != string.Empty ? int.Parse(charaData_Array[4]) : 0;
			GlobalData.rewardData.Add(data_6);
			
			ct ++;
		}
		
		// At most 76 entries, so at most 74 pattern rows, each holding ten pairs of count and
		// reward id.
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
			RewardPatternData data_7 = new RewardPatternData();
			data_7.id = charaData_Array[1] != string.Empty ? int.Parse(charaData_Array[1]) : 0;
			data_7.getCount1 = charaData_Array[2] != string.Empty ? int.Parse(charaData_Array[2]) : 0;
			data_7.rewardId1 = charaData_Array[3] != string.Empty ? int.Parse(charaData_Array[3]) : 0;
			// An id with no match leaves a default RewardData, not null.
			data_7.rewardData1 = GetRewardData(data_7.rewardId1);
			data_7.getCount2 = charaData_Array[4] != string.Empty ? int.Parse(charaData_Array[4]) : 0;
			data_7.rewardId2 = charaData_Array[5] != string.Empty ? int.Parse(charaData_Array[5]) : 0;
			data_7.rewardData2 = GetRewardData(data_7.rewardId2);
			data_7.getCount3 = charaData_Array[6] != string.Empty ? int.Parse(charaData_Array[6]) : 0;
			data_7.rewardId3 = charaData_Array[7] != string.Empty ? int.Parse(charaData_Array[7]) : 0;
			data_7.rewardData3 = GetRewardData(data_7.rewardId3);
			data_7.getCount4 = charaData_Array[8] != string.Empty ? int.Parse(charaData_Array[8]) : 0;
			data_7.rewardId4 = charaData_Array[9] != string.Empty ? int.Parse(charaData_Array[9]) : 0;
			data_7.rewardData4 = GetRewardData(data_7.rewardId4);
			data_7.getCount5 = charaData_Array[10] != string.Empty ? int.Parse(charaData_Array[10]) : 0;
			data_7.rewardId5 = charaData_Array[11] != string.Empty ? int.Parse(charaData_Array[11]) : 0;
			data_7.rewardData5 = GetRewardData(data_7.rewardId5);
			data_7.getCount6 = charaData_Array[12] != string.Empty ? int.Parse(charaData_Array[12]) : 0;
			data_7.rewardId6 = charaData_Array[13] != string.Empty ? int.Parse(charaData_Array[13]) : 0;
			data_7.rewardData6 = GetRewardData(data_7.rewardId6);
			data_7.getCount7 = charaData_Array[14] != string.Empty ? int.Parse(charaData_Array[14]) : 0;
			data_7.rewardId7 = charaData_Array[15] != string.Empty ? int.Parse(charaData_Array[15]) : 0;
			data_7.rewardData7 = GetRewardData(data_7.rewardId7);
			data_7.getCount8 = charaData_Array[16] != string.Empty ? int.Parse(charaData_Array[16]) : 0;
			data_7.rewardId8 = charaData_Array[17] != string.Empty ? int.Parse(charaData_Array[17]) : 0;
			data_7.rewardData8 = GetRewardData(data_7.rewardId8);
			data_7.getCount9 = charaData_Array[18] != string.Empty ? int.Parse(charaData_Array[18]) : 0;
			data_7.rewardId9 = charaData_Array[19] != string.Empty ? int.Parse(charaData_Array[19]) : 0;
			data_7.rewardData9 = GetRewardData(data_7.rewardId9);
			data_7.getCount10 = charaData_Array[20] != string.Empty ? int.Parse(charaData_Array[20]) : 0;
			data_7.rewardId10 = charaData_Array[21] != string.Empty ? int.Parse(charaData_Array[21]) : 0;
			data_7.rewardData10 = GetRewardData(data_7.rewardId10);
			GlobalData.rewardPatternData.Add(data_7);
			
			ct ++;
		}
		
		DebugUtils.Log("TextReadComplete");
		
		// These links need every table filled, so they run last. Each pass ends by setting one of
		// the three flags that Update checks.
		SetDuraInRewardPatternData();
		
		SetCharaInDuraData();
		
		SetCharaInlocationAppearanceData();
		
	}
	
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
	/// Returns a new object filled from the first row with a matching id, so changing the result
	/// leaves the table unchanged.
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
	
	private void SetDuraInRewardPatternData()
	{
		foreach(DuraData dura in GlobalData.duraData)
		{
			foreach(RewardPatternData reward in GlobalData.rewardPatternData)
			{
				if (reward.id == dura.rewardPattenId)
				{
					// Only the first pattern with a matching id is used; duplicate pattern ids
					// after it are ignored.
					dura.rewardPattenData.SetRewardPatternData(reward);
					break;
				}
			}
		}
		
		isSetRewardPattemData = true;
		
		DebugUtils.Log("SetDuraInRewardPatternDataComplete");
		
	}
	
	private void SetCharaInDuraData()
	{
		foreach(CharaData chara in GlobalData.charaData)
		{
			foreach(DuraData dura in GlobalData.duraData)
			{
				if (chara.id == dura.charaId)
				{
					// Every collectible with a matching character id is added, in file order.
					chara.dura.Add(dura);
				}
			}
		}
		
		isSetDuraData = true;
		
		DebugUtils.Log("SetCharaInDuraDataComplete");
		
	}
	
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
