/*
 * Holds one entry's display data and its progress count, and turns that count into reward text and
 * reward grants. The rarity helpers compare the integer rarity with ranges from Consts to give a
 * label or a flag. GetRewardText, IsGetRewardCheck and SendReward all compare getCount with the up
 * to ten thresholds in rewardPattenData. The first reports the next threshold, or that every
 * threshold has been passed. The second says whether getCount sits exactly on a threshold, and the
 * third grants that threshold's reward into static totals in GlobalData and ItemCount. SendReward
 * changes shared static state, so its timing relative to changes of getCount decides which reward
 * is granted and how often.
 */
using UnityEngine;
using System;

/// <summary>
/// Lets Unity's serializer store and show these public fields, so renaming or retyping one changes
/// the serialized shape.
/// </summary>
[System.Serializable]
public class DuraData
{
    /// <summary>
    /// SendReward shows this left-padded with zeros to three digits, so 7 appears as 007 while 1234
    /// stays 1234.
    /// </summary>
    public int no;
    public int texId;
    public string name;
    public string texName;
    /// <summary>
    /// GetRarityTxt, IsRarityRare and IsRaritySRare classify this value by the inclusive Min..Max
    /// ranges in Consts.
    /// </summary>
    public int rarity;
    /// <summary>
    /// Carried by the constructor and SetDuraData; GetRarityTxt builds its own label from rarity
    /// and does not read this field.
    /// </summary>
    public string rarityTxt;
    public string description;
    public string condition;
    public float proba;
    public int charaId;
    public Enums.Location locationId;
    public int point;
    /// <summary>
    /// The reward methods read only rewardPattenData; nothing in this class derives that object
    /// from this id.
    /// </summary>
    public int rewardPattenId;
    /// <summary>
    /// Holds ten threshold and reward pairs (getCount1..10 with rewardData1..10); a threshold of 0
    /// turns its slot off in every reward method.
    /// </summary>
    public RewardPatternData rewardPattenData;
    public Enums.Mode mode;
    /// <summary>
    /// Progress counter that every reward method compares with the thresholds; no method in this
    /// class changes it.
    /// </summary>
    public int getCount;
    /// <summary>
    /// Neither the constructor nor SetDuraData assigns this field or rewardHardPointForIOS, so a
    /// new instance starts both at 0 and a refill leaves them as they were.
    /// </summary>
    public int rewardNormalPointForIOS;
    public int rewardHardPointForIOS;

    /// <summary>
    /// Puts every field it sets into an empty or zero state and creates a fresh RewardPatternData,
    /// so the reward methods can read rewardPattenData on a default-built entry without a null
    /// check.
    /// </summary>
    public DuraData()
    {
        no = 0;
        texId = 0;
        name = string.Empty;
        texName = string.Empty;
        rarity = 0;
        rarityTxt = string.Empty;
        description = string.Empty;
        condition = string.Empty;
        proba = 0.0f;
        charaId = 0;
        locationId = Enums.Location.All;
        point = 0;
        rewardPattenId = 0;
        rewardPattenData = new RewardPatternData();
        mode = Enums.Mode.Null;
        getCount = 0;
    }

    /// <summary>
    /// Overwrites this entry's fields one by one from data, so an existing instance can be refilled
    /// in place; a null data throws on the first read. rewardPattenData is assigned as is, so
    /// whether the two entries then share one pattern depends on whether RewardPatternData is a
    /// class or a struct.
    /// </summary>
    public void SetDuraData(DuraData data)
    {
        no = data.no;
        texId = data.texId;
        name = data.name;
        texName = data.texName;
        rarity = data.rarity;
        rarityTxt = data.rarityTxt;
        description = data.description;
        condition = data.condition;
        proba = data.proba;
        charaId = data.charaId;
        locationId = data.locationId;
        point = data.point;
        rewardPattenId = data.rewardPattenId;
        rewardPattenData = data.rewardPattenData;
        mode = data.mode;
        getCount = data.getCount;
    }

    public string GetRarityTxt()
    {
        string str = string.Empty;

        // Ranges are tested in the order common, rare, S-rare, and the first range that holds
        // rarity wins. If the Consts ranges overlap, the earlier label is used.
        if (rarity >= Consts.RarityIdCommonMin && rarity <= Consts.RarityIdCommonMax) {
            str = "コモン";
        } else if (rarity >= Consts.RarityIdRareMin && rarity <= Consts.RarityIdRareMax) {
            str = "レア";
        } else if (rarity >= Consts.RarityIdSRareMin && rarity <= Consts.RarityIdSRareMax) {
            str = "Ｓレア";
        } else {
            // A default-built entry, whose rarity is 0, ends here unless 0 lies inside one of the
            // Consts ranges.
            str = string.Empty;
        }

        return str;
    }

    /// <summary>
    /// True only when rarity lies in the inclusive S-rare range, which is the same test
    /// GetRarityTxt uses for its third label.
    /// </summary>
    public bool IsRaritySRare()
    {
        bool flag = false;

        if (rarity >= Consts.RarityIdSRareMin && rarity <= Consts.RarityIdSRareMax) {
            flag = true;
        } else {
            flag = false;
        }

        return flag;
    }

    /// <summary>
    /// True only for the inclusive rare range; S-rare values give false unless the Consts ranges
    /// overlap.
    /// </summary>
    public bool IsRarityRare()
    {
        bool flag = false;

        if (rarity >= Consts.RarityIdRareMin && rarity <= Consts.RarityIdRareMax) {
            flag = true;
        } else {
            flag = false;
        }

        return flag;
    }

    /// <summary>
    /// Finds the band of thresholds that getCount falls in. It returns a two-line text giving how
    /// many more are needed and the name of the reward at the next threshold. When no band matches,
    /// it returns the entry name with the master text instead.
    /// </summary>
    public string GetRewardText(ref bool isMaster)
    {
        string str = string.Empty;
        // Cleared first so a value the caller passed in never survives a call that does not reach
        // the master branch.
        isMaster = false;

        // The first band covers everything below getCount1, and each later branch covers the range
        // from the previous threshold up to, but not including, the next one. A zero threshold
        // switches its branch off. Example with thresholds 3, 5, 10 and the rest 0: getCount 4
        // passes the second test and reports 5 - 4 = 1 with rewardData2's name, while getCount 10
        // passes none and falls to the master branch.
        if (getCount < rewardPattenData.getCount1 && rewardPattenData.getCount1 != 0) {
            str = string.Format("あと{0}カブりで\n{1}獲得", rewardPattenData.getCount1 - getCount, rewardPattenData.rewardData1.name);
        } else if (getCount >= rewardPattenData.getCount1 && getCount < rewardPattenData.getCount2 && rewardPattenData.getCount2 != 0) {
            str = string.Format("あと{0}カブりで\n{1}獲得", rewardPattenData.getCount2 - getCount, rewardPattenData.rewardData2.name);
        } else if (getCount >= rewardPattenData.getCount2 && getCount < rewardPattenData.getCount3 && rewardPattenData.getCount3 != 0) {
            str = string.Format("あと{0}カブりで\n{1}獲得", rewardPattenData.getCount3 - getCount, rewardPattenData.rewardData3.name);
        } else if (getCount >= rewardPattenData.getCount3 && getCount < rewardPattenData.getCount4 && rewardPattenData.getCount4 != 0) {
            str = string.Format("あと{0}カブりで\n{1}獲得", rewardPattenData.getCount4 - getCount, rewardPattenData.rewardData4.name);
        } else if (getCount >= rewardPattenData.getCount4 && getCount < rewardPattenData.getCount5 && rewardPattenData.getCount5 != 0) {
            str = string.Format("あと{0}カブりで\n{1}獲得", rewardPattenData.getCount5 - getCount, rewardPattenData.rewardData5.name);
        } else if (getCount >= rewardPattenData.getCount5 && getCount < rewardPattenData.getCount6 && rewardPattenData.getCount6 != 0) {
            str = string.Format("あと{0}カブりで\n{1}獲得", rewardPattenData.getCount6 - getCount, rewardPattenData.rewardData6.name);
        } else if (getCount >= rewardPattenData.getCount6 && getCount < rewardPattenData.getCount7 && rewardPattenData.getCount7 != 0) {
            str = string.Format("あと{0}カブりで\n{1}獲得", rewardPattenData.getCount7 - getCount, rewardPattenData.rewardData7.name);
        } else if (getCount >= rewardPattenData.getCount7 && getCount < rewardPattenData.getCount8 && rewardPattenData.getCount8 != 0) {
            str = string.Format("あと{0}カブりで\n{1}獲得", rewardPattenData.getCount8 - getCount, rewardPattenData.rewardData8.name);
        } else if (getCount >= rewardPattenData.getCount8 && getCount < rewardPattenData.getCount9 && rewardPattenData.getCount9 != 0) {
            str = string.Format("あと{0}カブりで\n{1}獲得", rewardPattenData.getCount9 - getCount, rewardPattenData.rewardData9.name);
        } else if (getCount >= rewardPattenData.getCount9 && getCount < rewardPattenData.getCount10 && rewardPattenData.getCount10 != 0) {
            str = string.Format("あと{0}カブりで\n{1}獲得", rewardPattenData.getCount10 - getCount, rewardPattenData.rewardData10.name);
        } else {
            // Reached once every nonzero threshold is at or below getCount, or when all ten
            // thresholds are 0; no remaining count is shown then.
            str = string.Format("{0}\nマスター", name);
            // Set only here, so true means no band lies ahead of getCount.
            isMaster = true;
        }

        return str;
    }

    /// <summary>
    /// Uses the same slot match as SendReward: true when getCount equals any nonzero threshold. So
    /// true here means SendReward will enter a slot branch for the current getCount. A threshold of
    /// 0 can never match, so getCount 0 always gives false.
    /// </summary>
    public bool IsGetRewardCheck()
    {
        bool flag = false;

        // Slots are tried from 1 to 10 and the first equal one ends the search; the result is the
        // same whichever slot matched.
        if (getCount == rewardPattenData.getCount1 && rewardPattenData.getCount1 != 0) {
            flag = true;
        } else if (getCount == rewardPattenData.getCount2 && rewardPattenData.getCount2 != 0) {
            flag = true;
        } else if (getCount == rewardPattenData.getCount3 && rewardPattenData.getCount3 != 0) {
            flag = true;
        } else if (getCount == rewardPattenData.getCount4 && rewardPattenData.getCount4 != 0) {
            flag = true;
        } else if (getCount == rewardPattenData.getCount5 && rewardPattenData.getCount5 != 0) {
            flag = true;
        } else if (getCount == rewardPattenData.getCount6 && rewardPattenData.getCount6 != 0) {
            flag = true;
        } else if (getCount == rewardPattenData.getCount7 && rewardPattenData.getCount7 != 0) {
            flag = true;
        } else if (getCount == rewardPattenData.getCount8 && rewardPattenData.getCount8 != 0) {
            flag = true;
        } else if (getCount == rewardPattenData.getCount9 && rewardPattenData.getCount9 != 0) {
            flag = true;
        } else if (getCount == rewardPattenData.getCount10 && rewardPattenData.getCount10 != 0) {
            flag = true;
        } else {
            flag = false;
        }

        return flag;
    }

    /// <summary>
    /// Grants the reward of the first slot whose nonzero threshold equals getCount. It reports the
    /// result through the ref parameters: one of the three flags, the message in str and, for
    /// points, the amount in getPoint. Each call adds to the static totals again, so calling it
    /// twice for the same getCount credits the reward twice.
    /// </summary>
    public void SendReward(ref bool isGetPoint, ref bool isGetPotion, ref bool isGetChum, ref string str, ref int getPoint)
    {
        // Outputs are reset before matching, so a call with no matching slot, or with an itemId
        // other than 1, 2 or 3, leaves every flag false, str empty and getPoint 0.
        isGetPoint = false;
        isGetPotion = false;
        isGetChum = false;
        str = string.Empty;
        getPoint = 0;

        // Each of the ten branches repeats the same three-way grant for its own slot, so a change
        // to how rewards are granted must be made in all ten.
        if (getCount == rewardPattenData.getCount1 && rewardPattenData.getCount1 != 0) {
            // itemId 1 means points. num goes to the total of the mode chosen by
            // GlobalData.optionData.isHardMode, to getRewardTotalScore and to totalScore, and is
            // also returned in getPoint. For example, num 500 in hard mode raises
            // hardModeTotalScore, getRewardTotalScore and totalScore by 500 each and leaves
            // normalModeTotalScore unchanged.
            if (rewardPattenData.rewardData1.itemId == 1) {
                // The mode split applies only to points; itemIds 2 and 3 are counted the same in
                // both modes.
                if (!GlobalData.optionData.isHardMode) {
                    GlobalData.normalModeTotalScore += rewardPattenData.rewardData1.num;
                } else {
                    GlobalData.hardModeTotalScore += rewardPattenData.rewardData1.num;
                }
                getPoint = rewardPattenData.rewardData1.num;
                GlobalData.getRewardTotalScore += rewardPattenData.rewardData1.num;
                GlobalData.totalScore += rewardPattenData.rewardData1.num;
                // The message holds the padded entry number and name, the reached count and the
                // reward name, separated by blank lines; every item type and slot uses this same
                // layout.
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData1.name);
                isGetPoint = true;
            } else if (rewardPattenData.rewardData1.itemId == 2) {
                GlobalData.getRewardTotalPotion += rewardPattenData.rewardData1.num;
                ItemCount.kaihukuyaku += rewardPattenData.rewardData1.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData1.name);
                isGetPotion = true;
            } else if (rewardPattenData.rewardData1.itemId == 3) {
                GlobalData.getRewardTotalChum += rewardPattenData.rewardData1.num;
                ItemCount.makie += rewardPattenData.rewardData1.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData1.name);
                isGetChum = true;
            }
        } else if (getCount == rewardPattenData.getCount2 && rewardPattenData.getCount2 != 0) {
            if (rewardPattenData.rewardData2.itemId == 1) {
                if (!GlobalData.optionData.isHardMode) {
                    GlobalData.normalModeTotalScore += rewardPattenData.rewardData2.num;
                } else {
                    GlobalData.hardModeTotalScore += rewardPattenData.rewardData2.num;
                }
                getPoint = rewardPattenData.rewardData2.num;
                GlobalData.getRewardTotalScore += rewardPattenData.rewardData2.num;
                GlobalData.totalScore += rewardPattenData.rewardData2.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData2.name);
                isGetPoint = true;
            } else if (rewardPattenData.rewardData2.itemId == 2) {
                GlobalData.getRewardTotalPotion += rewardPattenData.rewardData2.num;
                ItemCount.kaihukuyaku += rewardPattenData.rewardData2.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData2.name);
                isGetPotion = true;
            } else if (rewardPattenData.rewardData2.itemId == 3) {
                GlobalData.getRewardTotalChum += rewardPattenData.rewardData2.num;
                ItemCount.makie += rewardPattenData.rewardData2.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData2.name);
                isGetChum = true;
            }
        } else if (getCount == rewardPattenData.getCount3 && rewardPattenData.getCount3 != 0) {
            if (rewardPattenData.rewardData3.itemId == 1) {
                if (!GlobalData.optionData.isHardMode) {
                    GlobalData.normalModeTotalScore += rewardPattenData.rewardData3.num;
                } else {
                    GlobalData.hardModeTotalScore += rewardPattenData.rewardData3.num;
                }
                getPoint = rewardPattenData.rewardData3.num;
                GlobalData.getRewardTotalScore += rewardPattenData.rewardData3.num;
                GlobalData.totalScore += rewardPattenData.rewardData3.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData3.name);
                isGetPoint = true;
            } else if (rewardPattenData.rewardData3.itemId == 2) {
                GlobalData.getRewardTotalPotion += rewardPattenData.rewardData3.num;
                ItemCount.kaihukuyaku += rewardPattenData.rewardData3.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData3.name);
                isGetPotion = true;
            } else if (rewardPattenData.rewardData3.itemId == 3) {
                GlobalData.getRewardTotalChum += rewardPattenData.rewardData3.num;
                ItemCount.makie += rewardPattenData.rewardData3.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData3.name);
                isGetChum = true;
            }
        } else if (getCount == rewardPattenData.getCount4 && rewardPattenData.getCount4 != 0) {
            if (rewardPattenData.rewardData4.itemId == 1) {
                if (!GlobalData.optionData.isHardMode) {
                    GlobalData.normalModeTotalScore += rewardPattenData.rewardData4.num;
                } else {
                    GlobalData.hardModeTotalScore += rewardPattenData.rewardData4.num;
                }
                getPoint = rewardPattenData.rewardData4.num;
                GlobalData.getRewardTotalScore += rewardPattenData.rewardData4.num;
                GlobalData.totalScore += rewardPattenData.rewardData4.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData4.name);
                isGetPoint = true;
            } else if (rewardPattenData.rewardData4.itemId == 2) {
                GlobalData.getRewardTotalPotion += rewardPattenData.rewardData4.num;
                ItemCount.kaihukuyaku += rewardPattenData.rewardData4.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData4.name);
                isGetPotion = true;
            } else if (rewardPattenData.rewardData4.itemId == 3) {
                GlobalData.getRewardTotalChum += rewardPattenData.rewardData4.num;
                ItemCount.makie += rewardPattenData.rewardData4.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData4.name);
                isGetChum = true;
            }
        } else if (getCount == rewardPattenData.getCount5 && rewardPattenData.getCount5 != 0) {
            if (rewardPattenData.rewardData5.itemId == 1) {
                if (!GlobalData.optionData.isHardMode) {
                    GlobalData.normalModeTotalScore += rewardPattenData.rewardData5.num;
                } else {
                    GlobalData.hardModeTotalScore += rewardPattenData.rewardData5.num;
                }
                getPoint = rewardPattenData.rewardData5.num;
                GlobalData.getRewardTotalScore += rewardPattenData.rewardData5.num;
                GlobalData.totalScore += rewardPattenData.rewardData5.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData5.name);
                isGetPoint = true;
            } else if (rewardPattenData.rewardData5.itemId == 2) {
                GlobalData.getRewardTotalPotion += rewardPattenData.rewardData5.num;
                ItemCount.kaihukuyaku += rewardPattenData.rewardData5.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData5.name);
                isGetPotion = true;
            } else if (rewardPattenData.rewardData5.itemId == 3) {
                GlobalData.getRewardTotalChum += rewardPattenData.rewardData5.num;
                ItemCount.makie += rewardPattenData.rewardData5.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData5.name);
                isGetChum = true;
            }
        } else if (getCount == rewardPattenData.getCount6 && rewardPattenData.getCount6 != 0) {
            // The same itemId 1, 2, 3 split applies to slot 6 and to every other slot; any other
            // itemId matches the slot but grants nothing.
            if (rewardPattenData.rewardData6.itemId == 1) {
                if (!GlobalData.optionData.isHardMode) {
                    GlobalData.normalModeTotalScore += rewardPattenData.rewardData6.num;
                } else {
                    GlobalData.hardModeTotalScore += rewardPattenData.rewardData6.num;
                }
                getPoint = rewardPattenData.rewardData6.num;
                GlobalData.getRewardTotalScore += rewardPattenData.rewardData6.num;
                GlobalData.totalScore += rewardPattenData.rewardData6.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData6.name);
                isGetPoint = true;
            } else if (rewardPattenData.rewardData6.itemId == 2) {
                GlobalData.getRewardTotalPotion += rewardPattenData.rewardData6.num;
                ItemCount.kaihukuyaku += rewardPattenData.rewardData6.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData6.name);
                isGetPotion = true;
            } else if (rewardPattenData.rewardData6.itemId == 3) {
                GlobalData.getRewardTotalChum += rewardPattenData.rewardData6.num;
                ItemCount.makie += rewardPattenData.rewardData6.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData6.name);
                isGetChum = true;
            }
        } else if (getCount == rewardPattenData.getCount7 && rewardPattenData.getCount7 != 0) {
            if (rewardPattenData.rewardData7.itemId == 1) {
                if (!GlobalData.optionData.isHardMode) {
                    GlobalData.normalModeTotalScore += rewardPattenData.rewardData7.num;
                } else {
                    GlobalData.hardModeTotalScore += rewardPattenData.rewardData7.num;
                }
                getPoint = rewardPattenData.rewardData7.num;
                GlobalData.getRewardTotalScore += rewardPattenData.rewardData7.num;
                GlobalData.totalScore += rewardPattenData.rewardData7.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData7.name);
                isGetPoint = true;
            } else if (rewardPattenData.rewardData7.itemId == 2) {
                GlobalData.getRewardTotalPotion += rewardPattenData.rewardData7.num;
                ItemCount.kaihukuyaku += rewardPattenData.rewardData7.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData7.name);
                isGetPotion = true;
            } else if (rewardPattenData.rewardData7.itemId == 3) {
                GlobalData.getRewardTotalChum += rewardPattenData.rewardData7.num;
                ItemCount.makie += rewardPattenData.rewardData7.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData7.name);
                isGetChum = true;
            }
        } else if (getCount == rewardPattenData.getCount8 && rewardPattenData.getCount8 != 0) {
            if (rewardPattenData.rewardData8.itemId == 1) {
                if (!GlobalData.optionData.isHardMode) {
                    GlobalData.normalModeTotalScore += rewardPattenData.rewardData8.num;
                } else {
                    GlobalData.hardModeTotalScore += rewardPattenData.rewardData8.num;
                }
                getPoint = rewardPattenData.rewardData8.num;
                GlobalData.getRewardTotalScore += rewardPattenData.rewardData8.num;
                GlobalData.totalScore += rewardPattenData.rewardData8.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData8.name);
                isGetPoint = true;
            } else if (rewardPattenData.rewardData8.itemId == 2) {
                GlobalData.getRewardTotalPotion += rewardPattenData.rewardData8.num;
                ItemCount.kaihukuyaku += rewardPattenData.rewardData8.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData8.name);
                isGetPotion = true;
            } else if (rewardPattenData.rewardData8.itemId == 3) {
                GlobalData.getRewardTotalChum += rewardPattenData.rewardData8.num;
                ItemCount.makie += rewardPattenData.rewardData8.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData8.name);
                isGetChum = true;
            }
        } else if (getCount == rewardPattenData.getCount9 && rewardPattenData.getCount9 != 0) {
            if (rewardPattenData.rewardData9.itemId == 1) {
                if (!GlobalData.optionData.isHardMode) {
                    GlobalData.normalModeTotalScore += rewardPattenData.rewardData9.num;
                } else {
                    GlobalData.hardModeTotalScore += rewardPattenData.rewardData9.num;
                }
                getPoint = rewardPattenData.rewardData9.num;
                GlobalData.getRewardTotalScore += rewardPattenData.rewardData9.num;
                GlobalData.totalScore += rewardPattenData.rewardData9.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData9.name);
                isGetPoint = true;
            } else if (rewardPattenData.rewardData9.itemId == 2) {
                GlobalData.getRewardTotalPotion += rewardPattenData.rewardData9.num;
                ItemCount.kaihukuyaku += rewardPattenData.rewardData9.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData9.name);
                isGetPotion = true;
            } else if (rewardPattenData.rewardData9.itemId == 3) {
                GlobalData.getRewardTotalChum += rewardPattenData.rewardData9.num;
                ItemCount.makie += rewardPattenData.rewardData9.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData9.name);
                isGetChum = true;
            }
        } else if (getCount == rewardPattenData.getCount10 && rewardPattenData.getCount10 != 0) {
            if (rewardPattenData.rewardData10.itemId == 1) {
                if (!GlobalData.optionData.isHardMode) {
                    GlobalData.normalModeTotalScore += rewardPattenData.rewardData10.num;
                } else {
                    GlobalData.hardModeTotalScore += rewardPattenData.rewardData10.num;
                }
                getPoint = rewardPattenData.rewardData10.num;
                GlobalData.getRewardTotalScore += rewardPattenData.rewardData10.num;
                GlobalData.totalScore += rewardPattenData.rewardData10.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData10.name);
                isGetPoint = true;
            } else if (rewardPattenData.rewardData10.itemId == 2) {
                GlobalData.getRewardTotalPotion += rewardPattenData.rewardData10.num;
                ItemCount.kaihukuyaku += rewardPattenData.rewardData10.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData10.name);
                isGetPotion = true;
            } else if (rewardPattenData.rewardData10.itemId == 3) {
                GlobalData.getRewardTotalChum += rewardPattenData.rewardData10.num;
                ItemCount.makie += rewardPattenData.rewardData10.num;
                str = string.Format("No.{0} {1}\n\n{2}カブり達成！\n\n{3}\n\nを獲得しました!", no.ToString().PadLeft(3, '0'), name, getCount, rewardPattenData.rewardData10.name);
                isGetChum = true;
            }
        } else {
        }
    }
}
