/*
 * Runs the fishing scene. At start it shows only the characters whose KaturaHit IDs appear in
 * GlobalData.selectCharaDatas. When WallHit raises isWallHit it rerolls that set, and when
 * KaturaHit.isHit is set it freezes the scene, records the caught character, waits for the Dura
 * lottery and then a voice or sound effect, and loads HitAction. CommonAreaUpdate polls both flags
 * and clears each one as it handles it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainAction : BaseScene
{

    public GameObject[] charas;
    public Animation[] charasAnimation;
    public Animator[] charasAnimator;

    public GameObject helpPanel;
    private GameObject obj;

    public static int hitCharaNo = 0;
    //Areaselectで対応
    public static bool isWallHit = false;

    //スポンサー
    public GameObject adIcon1;
    public GameObject adIcon2;

    /// <summary>
    /// IDs already matched to a visible character, used for membership checks.
    /// </summary>
    Queue ids = new Queue();

    //止まる時間
    float stopTime = 0;

    public static bool isOneHit = false;
    //*************************************
    // オーバーライド関数
    //*************************************
    protected override void CommonAreaInitAwake()
    {
    }

    protected override void CommonAreaInit()
    {
        SoundManager.Instance.PlayBGM((int)Enums.SoundListBGM.BGM_SC3_GAMEMENN);
        isOneHit = false;
        if (!GlobalData.optionData.isHelp)
        {
            helpPanel.SetActive(false);
        }

        KaturaHit.isHit = false;
        ids = new Queue();

        foreach (var chara in charas)
        {
            chara.SetActive(true);
            KaturaHit kathu = chara.GetComponentInChildren<KaturaHit>();
            // Each character takes the first data entry with its ID; a second character with the
            // same ID adds nothing, yet stays visible because the check below only asks whether
            // the ID is queued.
            foreach (var data in GlobalData.selectCharaDatas)
            {
                if (data.id == int.Parse(kathu.message) && !ids.Contains(data.id))
                {
                    ids.Enqueue(data.id);
                    break;
                }

            }//selectCharaDatas
        }


        foreach (var chara in charas)
        {

            KaturaHit kathu = chara.GetComponentInChildren<KaturaHit>();

            // Characters whose ID matched no selected data are hidden.
            if (!ids.Contains(int.Parse(kathu.message)))
            {
                chara.SetActive(false);
            }

        }
        obj = GameObject.Find("Player");
    }

    protected override void CommonAreaRelease()
    {
        // Clears the fever flag that MakieButton sets, destroys the ad icons and drops the scene
        // references.
        GlobalData.isFever = false;
        DestroyObject(adIcon1);
        DestroyObject(adIcon2);

        charas = null;
        ids.Clear();
        ids = null;
        obj = null;
        helpPanel = null;
    }

    protected override void CommonAreaUpdate()
    {
        if (isWallHit)
        {
            // ReLottery refills selectCharaDatas, then the same matching as in CommonAreaInit
            // decides visibility again.
            ReLottery();

            ids.Clear();

            foreach (var chara in charas)
            {
                chara.SetActive(true);
                KaturaHit kathu = chara.GetComponentInChildren<KaturaHit>();
                foreach (var data in GlobalData.selectCharaDatas)
                {
                    if (data.id == int.Parse(kathu.message) && !ids.Contains(data.id))
                    {
                        ids.Enqueue(data.id);
                        break;
                    }

                }//selectCharaDatas
            }


            foreach (var chara in charas)
            {

                KaturaHit kathu = chara.GetComponentInChildren<KaturaHit>();

                if (!ids.Contains(int.Parse(kathu.message)))
                {
                        chara.SetActive(false);
                }

            }
            isWallHit = false;
        }
        if (KaturaHit.isHit)
        {
            KaturaHit.isHit = false;
            // Started by name so that StopCoroutine("MoveHitAction") can refer to it.
            StartCoroutine("MoveHitAction");
        }
    }

    //当たった時のアクション
    IEnumerator MoveHitAction()
    {
        // Legacy animations stop and Animator speeds are set to stopTime, which is 0, so every
        // character freezes.
        foreach (var anim in charasAnimation)
        {
            if (anim.isPlaying == true)
            {
                anim.Stop();
            }

        }

        for (int i = 0; i < charasAnimator.Length; i++)
        {
            charasAnimator[i].speed = stopTime;
        }
        int charaId = hitCharaNo;

        var charaDatas = GlobalData.selectCharaDatas;
        // If no entry matches hitCharaNo, selectCharaData keeps its earlier value.
        foreach (var data in charaDatas)
        {
            if (data.id == charaId)
            {
                GlobalData.selectCharaData = data;
                break;
            }
        }

        //デュラ用の乱数が入ったs
        if (GlobalData.selectDuraData != null)
        {
            // An existing DuraData is replaced by a fresh one; a null one stays null when passed
            // by ref below.
            GlobalData.selectDuraData = null;
            GlobalData.selectDuraData = new DuraData();
        }



        AreaChara.isLotteryDura = false;
        AreaChara.SetSelectStageCharacterDuraData(GlobalData.selectLocation, GlobalData.selectCharaData, ref GlobalData.selectDuraData);
        // Polls every 0.1 s until AreaChara sets isLotteryDura.
        while (true)
        {
            if (AreaChara.isLotteryDura)
                break;
            yield return new WaitForSeconds(0.1f);
        }

        List<Enums.SoundListVoice> vList = new List<Enums.SoundListVoice>();

        foreach (var str in System.Enum.GetNames(typeof(Enums.SoundListVoice)))
        {

            string[] spritStr = new string[1];
            // The first piece left after splitting an enum name on "Voice" is compared with the
            // Dura number as text; the loop stops at the first match, so vList holds at most one
            // entry.
            spritStr = str.Split(new string[] { "Voice" }, System.StringSplitOptions.RemoveEmptyEntries);
            if (GlobalData.selectDuraData.no.ToString() == spritStr[0])
            {
                vList.Add((Enums.SoundListVoice)System.Enum.Parse(typeof(Enums.SoundListVoice), str));    break;
            }
        }
        if (vList.Count != 0)
        {
           // With one entry, Range(0, 1) always picks index 0.
           int selectNum = Random.Range(0, vList.Count);
            SoundManager.Instance.PlayVoice((int)vList[selectNum]);
            while (true)
            {
                if (!SoundManager.Instance.IsPlayingVoice())
                    break;
                yield return new WaitForSeconds(0.1f);
            }

        }
        else
        {
            // With no matching voice, this sound plays instead and is waited on the same way.
            SoundManager.Instance.PlaySE((int)Enums.SoundListSE.SE_WAN);
            while (true)
            {
                if (!SoundManager.Instance.IsPlayingSE())
                    break;
                yield return new WaitForSeconds(0.1f);
            }
        }
        yield return new WaitForSeconds(0.5f);

        // The scene changes 0.5 s after the sound ends.
        ApplicationHelper.LoadLevel(Levels.HitAction);
        StopCoroutine("MoveHitAction");
    }

    protected override void CommonAreaDraw(Rect areaRect) { }
    protected override void PreWindowDraw(Rect areaRect) { }
    protected override void ForegroundScreenDraw() { }
    protected override void DrawTextField(Rect areaRect) { }
    protected override void OnScreenEffectFinish() { }
    protected override TextureManager.Mode GetTextureManagerMode() { return TextureManager.Mode.Title; }

    private void ReLottery()
    {
        List<CharaData> rareList = new List<CharaData>();
        List<CharaData> charaDataList = new List<CharaData>();

        GlobalData.selectCharaDatas.Clear();

        // A Null or unknown frame leaves charaDataList null, and it is passed to AreaSelect as it
        // is.
        switch (GlobalData.selectLotteryFrame)
        {
            case Enums.LotteryFrame.Null:
                charaDataList = null;
                break;
            case Enums.LotteryFrame.LotteryFrame1:
                foreach (var data in GlobalData.selectStageCharactersList1)
                {
                    charaDataList.Add(data);
                }
                break;
            case Enums.LotteryFrame.LotteryFrame2:
                foreach (var data in GlobalData.selectStageCharactersList2)
                {
                    charaDataList.Add(data);
                }
                break;
            case Enums.LotteryFrame.LotteryFrame3:
                foreach (var data in GlobalData.selectStageCharactersList3)
                {
                    charaDataList.Add(data);
                }
                break;
            case Enums.LotteryFrame.LotteryFrame4:
                foreach (var data in GlobalData.selectStageCharactersList4)
                {
                    charaDataList.Add(data);
                }
                break;
            default:
                charaDataList = null;
                break;
        }

        // Called with 1 and then 2; each pair receives selectCharaDatas by ref after it was
        // cleared above.
        AreaSelect.SetRarePosCharaList(GlobalData.selectLocation, 1, charaDataList, ref rareList);
        AreaChara.SetSelectStageCharacters(GlobalData.selectLotteryFrame, 1, rareList, ref GlobalData.selectCharaDatas);
        AreaSelect.SetRarePosCharaList(GlobalData.selectLocation, 2, charaDataList, ref rareList);
        AreaChara.SetSelectStageCharacters(GlobalData.selectLotteryFrame, 2, rareList, ref GlobalData.selectCharaDatas);

        rareList.Clear();
        rareList = null;
    }

}
