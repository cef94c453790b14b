/*
 * A serializable record of one reward pattern: an id plus ten numbered slots, each made of a
 * getCount, a rewardId and a RewardData. The constructor zeroes every number and gives each slot
 * its own new RewardData. SetRewardPatternData copies every field from another instance.
 */
using System;

[Serializable]
public class RewardPatternData
{
    public int id;
    public int getCount1;
    public int rewardId1;
    public RewardData rewardData1;
    public int getCount2;
    public int rewardId2;
    public RewardData rewardData2;
    public int getCount3;
    public int rewardId3;
    public RewardData rewardData3;
    public int getCount4;
    public int rewardId4;
    public RewardData rewardData4;
    public int getCount5;
    public int rewardId5;
    public RewardData rewardData5;
    public int getCount6;
    public int rewardId6;
    public RewardData rewardData6;
    public int getCount7;
    public int rewardId7;
    public RewardData rewardData7;
    public int getCount8;
    public int rewardId8;
    public RewardData rewardData8;
    public int getCount9;
    public int rewardId9;
    public RewardData rewardData9;
    public int getCount10;
    public int rewardId10;
    public RewardData rewardData10;

    /// <summary>
    /// Every slot starts with a non-null RewardData, so code that reads rewardDataN right after
    /// construction finds an object there.
    /// </summary>
    public RewardPatternData()
    {
        id = 0;

        // The slots are numbered 1 to 10 instead of stored in an array. Adding an eleventh slot
        // means adding three fields, a line here and a line in SetRewardPatternData.
        getCount1 = 0; rewardId1 = 0; rewardData1 = new RewardData();
        getCount2 = 0; rewardId2 = 0; rewardData2 = new RewardData();
        getCount3 = 0; rewardId3 = 0; rewardData3 = new RewardData();
        getCount4 = 0; rewardId4 = 0; rewardData4 = new RewardData();
        getCount5 = 0; rewardId5 = 0; rewardData5 = new RewardData();
        getCount6 = 0; rewardId6 = 0; rewardData6 = new RewardData();
        getCount7 = 0; rewardId7 = 0; rewardData7 = new RewardData();
        getCount8 = 0; rewardId8 = 0; rewardData8 = new RewardData();
        getCount9 = 0; rewardId9 = 0; rewardData9 = new RewardData();
        getCount10 = 0; rewardId10 = 0; rewardData10 = new RewardData();
    }

    //別のデータから全項目をコピーする
    public void SetRewardPatternData(RewardPatternData data)
    {
        // Values are assigned field by field into this instance instead of replacing it, so other
        // references to this object see the new values.
        id = data.id;

        // Every slot is copied even when its getCount is zero, so empty slots in the source also
        // overwrite this instance's slots.
        getCount1 = data.getCount1; rewardId1 = data.rewardId1; rewardData1 = data.rewardData1;
        getCount2 = data.getCount2; rewardId2 = data.rewardId2; rewardData2 = data.rewardData2;
        getCount3 = data.getCount3; rewardId3 = data.rewardId3; rewardData3 = data.rewardData3;
        getCount4 = data.getCount4; rewardId4 = data.rewardId4; rewardData4 = data.rewardData4;
        getCount5 = data.getCount5; rewardId5 = data.rewardId5; rewardData5 = data.rewardData5;
        getCount6 = data.getCount6; rewardId6 = data.rewardId6; rewardData6 = data.rewardData6;
        getCount7 = data.getCount7; rewardId7 = data.rewardId7; rewardData7 = data.rewardData7;
        getCount8 = data.getCount8; rewardId8 = data.rewardId8; rewardData8 = data.rewardData8;
        getCount9 = data.getCount9; rewardId9 = data.rewardId9; rewardData9 = data.rewardData9;
        getCount10 = data.getCount10; rewardId10 = data.rewardId10; rewardData10 = data.rewardData10;
    }
}
