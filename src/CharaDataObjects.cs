/*
 * Holds one panel's character set, loaded from the GlobalData list for a lottery frame. It reports
 * whether the set has a rare character, its highest rarity and the tint for a rarity.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CharaDataObjects : MonoBehaviour
{
    public List<CharaData> charaDatas;
    public CharaData[] charas;

    /// <summary>
    /// frame must be one of the four numbered frames, since no list is chosen for any other value.
    /// charaDatas holds the GlobalData items themselves, and charas holds a new copy of each in the
    /// same order.
    /// </summary>
    public void SetCharaDatas(Enums.LotteryFrame frame)
    {
        charaDatas = new List<CharaData>();
        List<CharaData> setCharaData = null;

        switch (frame)
        {
            case Enums.LotteryFrame.Null: break;
            case Enums.LotteryFrame.LotteryFrame1: setCharaData = GlobalData.selectStageCharacters1; break;
            case Enums.LotteryFrame.LotteryFrame2: setCharaData = GlobalData.selectStageCharacters2; break;
            case Enums.LotteryFrame.LotteryFrame3: setCharaData = GlobalData.selectStageCharacters3; break;
            case Enums.LotteryFrame.LotteryFrame4: setCharaData = GlobalData.selectStageCharacters4; break;
            default: break;
        }

        charas = new CharaData[setCharaData.Count];

        int count = 0;
        foreach (var data in setCharaData)
        {
            charas[count] = new CharaData();
            charas[count].SetCharaData(data);
            charaDatas.Add(data);
            count++;
        }
    }

	/// <summary>
	/// True if any id exceeds Consts.NormalOssanIdMax; an empty set gives false.
	/// </summary>
	public bool IsRareChara()
	{
		//chara rare[id:1～3]は無視する

		var flag = false;

		foreach (var charaData in charaDatas)
		{
			if (charaData.id > Consts.NormalOssanIdMax)
			{
				flag = true;
				break;
			}
		}

		return flag;
	}

	//最大レアリティを出力
	public Enums.CharaRarity CharaMaxRarity()
    {
		// Comparison relies on the enum order; an empty set returns Null.
		var maxRare = Enums.CharaRarity.Null;
        
		foreach (var charaData in charaDatas)
		{
			if (maxRare < charaData.rarity)
			{
				maxRare = charaData.rarity;
			}
		}

		return maxRare;
    }

	public Color CharaRarityColor(Enums.CharaRarity rarity)
	{
		var color = Color.white;

		// Null and unlisted values fall back to white.
		switch (rarity)
		{
			case Enums.CharaRarity.Normal: color = Color.white; break;
			case Enums.CharaRarity.Rare: color = Colors.LightYellow; break;
			case Enums.CharaRarity.SRare: color = Colors.Yellow; break;
			case Enums.CharaRarity.SSRare: color = Colors.Orange; break;
			case Enums.CharaRarity.SSSRare: color = Colors.WarningRed; break;
			default: color = Color.white; break;
		}

		return color;
	}
}
