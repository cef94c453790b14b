/*
 * Picks the characters and the dura for a stage by weighted lottery. SetSelectStageCharacterList
 * gathers the candidates for one lottery frame and location. SetSelectStageCharacters copies them,
 * adds the guaranteed characters, then draws up to two more into the output list.
 * SetSelectStageCharacterDuraData draws one dura for a character. Every draw goes through lottery,
 * and the static rareLotteryCount carries state from one SetSelectStageCharacters call to the
 * next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class AreaChara : MonoBehaviour {
	/// <summary>
	/// Set to true once SetSelectStageCharacterDuraData has chosen a dura; nothing in this class
	/// sets it back to false.
	/// </summary>
	public static bool isLotteryDura;

	/// <summary>
	/// Each SetSelectStageCharacters call increments it and resets it on reaching 2, so from 0 it
	/// alternates 0, 1. Guaranteed characters are added only when it is 0 or less on entry.
	/// </summary>
	public static int rareLotteryCount = 0;

	void Start () {
	}

	void Update () {
	}

	/// <summary>
	/// Appends to list without clearing it. A character in the guaranteed id range is added for any
	/// frame, and added again if it also appears in this frame and location.
	/// </summary>
	public static void SetSelectStageCharacterList(Enums.LotteryFrame id, Enums.Location location, ref List<CharaData> list) {
		foreach (CharaData chara in GlobalData.charaData) {
			// 5人目以降のキャラ保障
			if (chara.id >= Consts.NormalOssanIdMin && chara.id <= Consts.NormalOssanIdMax) {
				list.Add(chara);
			}
			
			// IsCharaAppearance compares the frame itself, so the four branches behave the same. A
			// frame value outside these four adds only the guaranteed-range characters.
			if (id == Enums.LotteryFrame.LotteryFrame1) {
				if (IsCharaAppearance(id, location, chara)) {
					list.Add(chara);
				}
			}
			// ２枠
			else if (id == Enums.LotteryFrame.LotteryFrame2) {
				if (IsCharaAppearance(id, location, chara)) {
					list.Add(chara);
				}
			}
			// ３枠
			else if (id == Enums.LotteryFrame.LotteryFrame3) {
				if (IsCharaAppearance(id, location, chara)) {
					list.Add(chara);
				}
			}
			// ４枠
			// レアキャラのみ登用
			else if (id == Enums.LotteryFrame.LotteryFrame4) {
				if (IsCharaAppearance(id, location, chara)) {
					list.Add(chara);
				}
			}
		}
	}

	/// <summary>
	/// True when any locationAppearance entry has both this location and this exact frame. An empty
	/// list, or a frame other than the four, gives false.
	/// </summary>
	public static bool IsCharaAppearance(Enums.LotteryFrame id, Enums.Location location, CharaData chara) {
		// 1枠
		if (id == Enums.LotteryFrame.LotteryFrame1) {
			foreach (var data in chara.locationAppearance) {
				if (data.locationId == location && data.lotteryFrame == Enums.LotteryFrame.LotteryFrame1) {
					return true;
				}
			}
			return false;
		}
		// ２枠
		else if (id == Enums.LotteryFrame.LotteryFrame2) {
			foreach (var data in chara.locationAppearance) {
				if (data.locationId == location && data.lotteryFrame == Enums.LotteryFrame.LotteryFrame2) {
					return true;
				}
			}
			return false;
		}
		// ３枠
		else if (id == Enums.LotteryFrame.LotteryFrame3) {
			foreach (var data in chara.locationAppearance) {
				if (data.locationId == location && data.lotteryFrame == Enums.LotteryFrame.LotteryFrame3) {
					return true;
				}
			}
			return false;
		}
		// ４枠
		// レアキャラのみ登用
		else if (id == Enums.LotteryFrame.LotteryFrame4) {
			foreach (var data in chara.locationAppearance) {
				if (data.locationId == location && data.lotteryFrame == Enums.LotteryFrame.LotteryFrame4) {
					return true;
				}
			}
			return false;
		}
		return false;
	}

	/// <summary>
	/// list1 is copied first, so list2 receives the copies rather than the caller's entries. Every
	/// name queued in charaNames is then skipped by the draw loop.
	/// </summary>
	public static void SetSelectStageCharacters(Enums.LotteryFrame id, int rarePos, List<CharaData> list1, ref List<CharaData> list2) {
		CharaData[] result;
		var charaNames = new Queue();

		result = new CharaData[list1.Count];

		// 初期化
		int j = 0;
		foreach (CharaData chara in list1) {
			result[j] = new CharaData();
			result[j].SetCharaData(chara);
			j++;
		}

		j = 0;
		var charaDict = new Dictionary<string, int>();
		// 抽選
		for (int i = 0; i < result.Length; i++) {
			var proba = rarePos == 1 ? (int)result[i].proba1 : (int)result[i].proba2;
			// Dictionary.Add throws on a repeated name, so list1 must hold each name only once.
			// Weights are truncated to int, so 12.9 becomes 12. A rarePos of 1 reads proba1; any
			// other value reads proba2.
			charaDict.Add(result[i].name, proba);

			// guaranteeは抽選対象にしない
			if (result[i].id >= Consts.NormalOssanIdMin && result[i].id <= Consts.NormalOssanIdMax) {
				if (rareLotteryCount <= 0) {
					list2.Add(result[i]);
				}
				// Queued even on calls that don't add them, so drawing a guaranteed character
				// never adds it.
				charaNames.Enqueue(result[i].name);
			}
			foreach (CharaData guarantee in list2) {
				// Characters already in list2 with id 3 or more are marked as taken too, so a draw
				// can't add them a second time.
				if (result[i].id == guarantee.id && result[i].id >= 3) {
					charaNames.Enqueue(guarantee.name);
					break;
				}
			}
		}

		int num = 2;

		int lotteryCount = 0;
		// A redrawn name that is already queued does not count toward j. The draw count caps the
		// loop: 5 draws outside fever, and 20 in fever. With five or more candidates in fever, the
		// loop also needs one success before it stops, unless no weighted candidate is left.
		while (j < num) {
			// An empty dictionary makes lottery return string.Empty, which matches no character,
			// so only the draw limits end the loop.
			var charaName = lottery(charaDict);

			lotteryCount++;

			if (!charaNames.Contains(charaName)) {
				charaNames.Enqueue(charaName);

				foreach (CharaData chara in result) {
					if (chara.name == charaName) {
						list2.Add(chara);
						j++;
						DebugUtils.Log("枠:" + (int)id + " rarePos:" + rarePos + " charaName:" + chara.name);
						break;
					}
				}
			}
			// 可能な組み合わせがないときの処理
			if (GlobalData.isFever == false)
			{
				if (lotteryCount >= Consts.LotteryNormal)
				{
					break;
				}
			}
			else
			{
				// フィーバー時に保障分が消えた場合
				if (result.Length < 5)
				{
					if (lotteryCount >= Consts.LotteryFever)
					{
						break;
					}
				}
				else
				{
					if (lotteryCount >= Consts.LotteryFever && (j > 0 || charaDict.All(chara => chara.Value <= 0 || charaNames.Contains(chara.Key))))
					{
						break;
					}
				}
			}
		}

		// Example: entering at 0 adds the guaranteed characters and leaves 1. The next call skips
		// them and wraps the count back to 0.
		++rareLotteryCount;
		if (rareLotteryCount >= 2) {
			rareLotteryCount = 0;
		}
	}

	/// <summary>
	/// Picks among the duras of chara whose locationId equals location, and hands back the drawn
	/// copy through dura. Dictionary.Add below throws if two of them share a name.
	/// </summary>
	public static void SetSelectStageCharacterDuraData(Enums.Location location, CharaData chara, ref DuraData dura) {
		DuraData[] result;
		var duraNames = new Queue();

		// 指定された世界に存在しているヅラだけをリストに追加する
		var list = new List<DuraData>();
		int num = 0;
		foreach (DuraData data in chara.dura) {
			if (location == data.locationId) {
				list.Add(data);
				++num;
			}
		}

		result = new DuraData[num];

		// 初期化
		int j = 0;
		foreach (DuraData data in list) {
			result[j] = new DuraData();
			result[j].SetDuraData(data);
			j++;
		}

		j = 0;
		var duraDict = new Dictionary<string, int>();
		// 抽選
		for (int i = 0; i < result.Length; i++) {
			var proba = (int)result[i].proba;
			duraDict.Add(result[i].name, proba);
		}

		int lotteryCount = 0;
		// There is no draw limit: the loop ends only when a drawn name matches an entry, so chara
		// needs at least one dura at this location.
		while (j < 1) {
			var duraName = lottery(duraDict);

			lotteryCount++;
			
			if (!duraNames.Contains(duraName)) {
				duraNames.Enqueue(duraName);

				foreach (DuraData d in result) {
					if (d.name == duraName) {
						dura = d;
						j++;

						DebugUtils.Log("ヅラNo:" + dura.no + " ヅラ名:" + dura.name);
						break;
					}
				}
			}
		}

		isLotteryDura = true;
	}

	/// <summary>
	/// One generator for every draw: new ones made in the same clock tick would repeat a number.
	/// </summary>
	private static System.Random random = new System.Random();//ランダム関数インスタンス生成

	/// <summary>
	/// 確率設定で抽選
	/// </summary>
	public static string lottery(Dictionary<string, int> aCharaDict)
	{
		//0~各確率の合算値未満の範囲で乱数を生成
		int rndNum = random.Next(0, aCharaDict.Values.Sum());

		//ディクショナリのキー一覧を配列に格納
		string[] charaNames = new string[aCharaDict.Keys.Count];
		aCharaDict.Keys.CopyTo(charaNames, 0);
		//キーの順番をシャッフル（毎回順番が変わらないと当選確率が固定されるため）
		string[] shuffledCharaNames = charaNames.OrderBy<string, Guid>(i => Guid.NewGuid()).ToArray();

		//当選者
		string lotWinningCharaName = string.Empty;
		// The weights must not sum to less than zero, because Random.Next throws when its upper
		// bound is negative.
		int evalNum = 0;
		//シャッフルされたキー一覧から当選者を選出
		foreach (string charaName in shuffledCharaNames)	
		{
			// Adds weights until the running total passes rndNum. Example: with A=10 and B=30
			// shuffled as B, A and rndNum 35, B reaches 30, which is not above 35, and A reaches
			// 40 and wins.
			evalNum += aCharaDict[charaName];
			lotWinningCharaName = charaName;
			if (evalNum > rndNum)
			{
				break;
			}
		}

		// If no total passes rndNum, as when every weight is zero, the last shuffled key wins. An
		// empty dictionary returns string.Empty.
		return lotWinningCharaName;
	}
}
