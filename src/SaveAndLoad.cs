/*
 * Keeps the game's saved state in step between PlayerSave keys and static fields on LifeCount,
 * ItemCount, PassingTime and GlobalData. Init creates the SaveAndLoad prefab once. Its Start keeps
 * the object across scene loads and starts the InitData coroutine. InitData either writes a full
 * set of first-play defaults or reads every key back into the statics, recreating any missing key
 * with its default. InitData raises isStart only when it finishes, and pause events save nothing
 * before then. Pause, resume and quit write the statics back under the same keys. The static
 * reset, complete and set-count methods rewrite the dura keys, rebuild the obtained-kind count and
 * queue, save, and then load a scene.
 */
using System.Collections;

public class SaveAndLoad : UnityEngine.MonoBehaviour {

    private bool isHasKey;

    /// <summary>
    /// Holds the prefab instance that Init creates. While it is non-null, later Init calls return
    /// at once, so Init makes at most one copy.
    /// </summary>
    static UnityEngine.GameObject go;
    /// <summary>
    /// Assigned the running component in Start; nothing else in this class sets it.
    /// </summary>
    static SaveAndLoad own;

    /// <summary>
    /// 初期化.
    /// </summary>
    public static void Init()
    {
        // Because of this guard, a second or later call does nothing, even if the first instance's
        // Start has not run yet. If Resources.Load finds nothing at Prefabs/SaveAndLoad, it
        // returns null, Instantiate throws, and go stays null.
        if (go != null)
        {
            return;
        }

        //初期化
        go =
            (UnityEngine.GameObject)UnityEngine.GameObject.Instantiate(
            UnityEngine.Resources.Load("Prefabs/" + "SaveAndLoad")
        );
    }

    //スタート処理
    public static bool isStart = false;
    /// <summary>
    /// Start runs once on the instantiated component, after Awake. It records the instance, keeps
    /// it across scene loads and begins loading. The loaded values are in the statics only after
    /// InitData finishes and isStart is true, not in the frame Init is called.
    /// </summary>
    void Start()
    {
        //Saveを生成
        own = this;
        // Passing the component keeps its whole GameObject alive across scene changes, so the
        // pause and quit handlers below keep firing in every scene.
        DontDestroyOnLoad(this);
        // The coroutine is started by name, so this string must match InitData exactly. A renamed
        // method would leave the data unloaded with no compile error.
        StartCoroutine("InitData");
    }

    /// <summary>
    /// Awake runs before Start on the same object. It builds the AppCCloud client with the iOS
    /// media key and the Gimmick API enabled, starts it, and stores it in GlobalData.appCCloud.
    /// </summary>
    void Awake()
    {
        
        // AppCCLoud
        GlobalData.appCCloud = new AppCCloud()
        .SetMK_iOS("YOUR_APPCCLOUD_MEDIA_KEY")
        .On(AppCCloud.API.Gimmick)
        .Start();
    }

    /// <summary>
    /// Loads saved state into the statics, and the presence of the fromSecondPlayFlg key picks the
    /// branch. If the key is absent, every key is written with its default and saved. If it is
    /// present, each value is read back, and any missing key is recreated with the same default the
    /// first-play branch writes. isStart brackets the whole run, so OnApplicationPause cannot write
    /// half-loaded values.
    /// </summary>
    IEnumerator InitData(){

        // A zero-second wait still suspends the coroutine, so loading continues on a later frame
        // instead of inside Start.
        yield return new UnityEngine.WaitForSeconds(0f);

        // Cleared first so that OnApplicationPause sees false during loading and skips saving.
        isStart = false;
        DebugUtils.Log("SaveAndLoad　起動");

        // 初めて遊ぶかどうか (別段ない)
        bool isHasKey = PlayerSave.HasKey("fromSecondPlayFlg");

        // First play: the flag key is absent, so the statics get their defaults and the same
        // defaults go to storage. Scores are not set in memory in this branch; they are only
        // written to storage as 0.
        if(!isHasKey){

            //ライフ　10
            LifeCount.life = 10;
            //回復薬　0
            ItemCount.kaihukuyaku = 0;
            //撒餌 3
            ItemCount.makie = 3;

            // Option
            GlobalData.optionData = new OptionData();
            GlobalData.optionData.isHelp = true;
            // isMute true is stored under Sound as 1. The load branch applies it to the volume as
            // Mute = !isMute, so true there leaves sound playing.
            GlobalData.optionData.isMute = true;
            GlobalData.optionData.isVibration = true;
        						
            // チュートリアル
            GlobalData.isTutorial = true;

            // 最初は地点１
            GlobalData.islocationId1Open = true;
            // Only location 1 starts open. SelectDuraSetCount later opens locations 2 to 4 by
            // obtained-kind thresholds.
            GlobalData.islocationId2Open = false;
            GlobalData.islocationId3Open = false;
            GlobalData.islocationId4Open = false;

            //Twitter
            GlobalData.lastYear = System.DateTime.Now.Year;
            GlobalData.lastMonth = System.DateTime.Now.Month;
            GlobalData.lastDay = System.DateTime.Now.Day;
            // lastDate holds today at midnight with no time part. This matches the day-only
            // DateTime the load branch builds when it compares the stored last day against today.
            GlobalData.lastDate = new System.DateTime(
                System.DateTime.Now.Year,
                System.DateTime.Now.Month,
                System.DateTime.Now.Day);

            // Starts false. The load branch clears it again whenever the stored last day is
            // earlier than today.
            GlobalData.isTwitterPush = false;

            // スコアは初期化しない

            // 初期化
            PlayerSave.SetString(
                    "Life",
                    LifeCount.life.ToString()
                );

            PlayerSave.SetString(
                    "Potion",
                    ItemCount.kaihukuyaku.ToString()
                );

            PlayerSave.SetString(
                    "Chum",
                    ItemCount.makie.ToString()
                );
            
            // LastTime is written as 0 here and in AllDelete. Pause, resume and quit later
            // overwrite it with the value from PassingTime.GetUnixTime, possibly shifted by
            // LifeTime.sabunTime.
            PlayerSave.SetString(
                    "LastTime",
                    0.ToString()
                );

            // Writes dura1 up to dura(DuraDataKindNum - 1), all as 0; for example, DuraDataKindNum
            // 5 gives dura1 to dura4. The loops in this class start at 1, so they never create
            // dura0.
            for(int i = 1; i < Consts.DuraDataKindNum; i++)
            {
                PlayerSave.SetString(
                    "dura" + i,
                        0.ToString()
                    );
            }

            // Set so that the next launch takes the load branch; InitData tests only whether the
            // key exists, not its value.
            PlayerSave.SetString(
                "fromSecondPlayFlg",
                1.ToString()
            );

            //---  OptionData ---

            PlayerSave.SetString(
                "Help",
                1.ToString()
            );

            // Sound carries the isMute flag as 1 or 0, not a volume level.
            PlayerSave.SetString(
                "Sound",
                1.ToString()
            );

            PlayerSave.SetString(
                "Vibration",
                1.ToString()
            );

            PlayerSave.SetString(
                "HardMode",
                0.ToString()
            );

            // チュートリアル
            PlayerSave.SetString(
                "isTutorial",
                1.ToString()
            );
            
            // ロケーション開放
            PlayerSave.SetString(
                "islocationId1Open",
                1.ToString()
            );
                        
            PlayerSave.SetString(
                "islocationId2Open",
                0.ToString()
            );
                        
            PlayerSave.SetString(
                "islocationId3Open",
                0.ToString()
            );
                        
            PlayerSave.SetString(
                "islocationId4Open",
                0.ToString()
            );

            // スコア
            PlayerSave.SetString(
                "TotalScore",
                0.ToString()
            );
            // ハード
            PlayerSave.SetString(
                "NromalModeTotalScore",
                0.ToString()
            );
            PlayerSave.SetString(
                "HardModeTotalScore",
                0.ToString()
            );

            // 獲得した報酬によるスコア
            PlayerSave.SetString(
                "GetRewardTotalScore",
                0.ToString()
            );
            
            // 獲得した報酬による回復薬
            PlayerSave.SetString(
                "GetRewardTotalPotion",
                0.ToString()
            );

            // 獲得した報酬によるまきえ
            PlayerSave.SetString(
                "GetRewardTotalChum",
                0.ToString()
            );

            // ヒット回数によるスコア
            PlayerSave.SetString(
                "GetHitTotalScore",
                0.ToString()
            );
            
            // 最終日
            PlayerSave.SetString(
                "LastDateYear",
                System.DateTime.Now.Year.ToString()
            );
            PlayerSave.SetString(
                "LastDateMonth",
                System.DateTime.Now.Month.ToString()
            );
            PlayerSave.SetString(
                "LastDateDay",
                System.DateTime.Now.Day.ToString()
            );

            // Twitter
            PlayerSave.SetString(
                "isTwitterPush",
                0.ToString()
            );
                        
            // 保存
            PlayerSave.Save();
           


        }else{


            //---- 各データの初期化 ------

            // ライフ
            if(PlayerSave.HasKey("Life")){
                // Each value below follows one pattern. If the key exists, GetInt reads it into
                // the static. Otherwise the static gets its first-play default and that default is
                // written back, so a later launch finds the key. Values are stored as text by
                // SetString and read back through GetInt.
                LifeCount.life = PlayerSave.GetInt("Life");
            }else{

                LifeCount.life = 10;

                PlayerSave.SetString(
                        "Life",
                        LifeCount.life.ToString()
                    );
            }

            // 回復薬
            if(PlayerSave.HasKey("Potion")){
                ItemCount.kaihukuyaku = PlayerSave.GetInt("Potion");
            }else{

                ItemCount.kaihukuyaku = 0;

                PlayerSave.SetString(
                        "Potion",
                        ItemCount.kaihukuyaku.ToString()
                    );
            }

            // 撒餌
            if(PlayerSave.HasKey("Chum")){
                ItemCount.makie = PlayerSave.GetInt("Chum");
            }else{

                ItemCount.makie = 3;

                PlayerSave.SetString(
                        "Chum",
                        ItemCount.makie.ToString()
                    );
            }
                        
            // アプリ中断時間
            if(PlayerSave.HasKey("LastTime")){
                // LastTime goes into PassingTime.lastTime; 0 is what first play and AllDelete
                // write.
                PassingTime.lastTime = PlayerSave.GetInt("LastTime");
            }else{

                PassingTime.lastTime = 0;

                PlayerSave.SetString(
                        "LastTime",
                        PassingTime.lastTime.ToString()
                    );
            }

            // おぷしょん
            GlobalData.optionData = new OptionData();

            //--- OptionData ---

            // ヘルプ
            if(PlayerSave.HasKey("Help")){
                // A fresh OptionData is built before these reads so each option field is filled
                // from storage. The stored int is turned back into text for BoolHelper.Parse; for
                // example, Help stored as 1 is passed as the string "1".
                GlobalData.optionData.isHelp =  BoolHelper.Parse
                    (PlayerSave.GetInt("Help").ToString());
            }else{
                GlobalData.optionData.isHelp = true;

                PlayerSave.SetString(
                        "Help",
                        1.ToString()
                    );
            }
            
            // 音(mute）
            if(PlayerSave.HasKey("Sound")){
                // Sound is read into isMute, and the volume's Mute is set from this flag only
                // after every key has been loaded.
                GlobalData.optionData.isMute =  BoolHelper.Parse
                    (PlayerSave.GetInt("Sound").ToString());
            }else{
                GlobalData.optionData.isMute = true;

                PlayerSave.SetString(
                        "Sound",
                        1.ToString()
                    );
            }

            // Vibration
            if(PlayerSave.HasKey("Vibration")){
                GlobalData.optionData.isVibration =  BoolHelper.Parse
                    (PlayerSave.GetInt("Vibration").ToString());
            }else{
                GlobalData.optionData.isVibration = true;

                PlayerSave.SetString(
                        "Vibration",
                        1.ToString()
                    );
            }

            // ハードモード
            if(PlayerSave.HasKey("HardMode")){
                // HardMode is the only option whose missing-key default is false, stored as 0;
                // Help, Sound and Vibration default to 1.
                GlobalData.optionData.isHardMode =  BoolHelper.Parse
                    (PlayerSave.GetInt("HardMode").ToString());
            }else{
                GlobalData.optionData.isHardMode = false;

                PlayerSave.SetString(
                        "HardMode",
                        0.ToString()
                    );
            }
            
            // チュートリアル
            if(PlayerSave.HasKey("isTutorial")){
                // The tutorial flag and the four location flags use the same 1/0 encoding as the
                // options.
                GlobalData.isTutorial =  BoolHelper.Parse
                    (PlayerSave.GetInt("isTutorial").ToString());
            }else{
                GlobalData.isTutorial = true;


                PlayerSave.SetString(
                        "isTutorial",
                        1.ToString()
                    );
            }

            // ロケーション開放
            if(PlayerSave.HasKey("islocationId1Open")){
                // When their keys are missing, location 1 defaults to open and locations 2 to 4 to
                // closed, the same as the first-play values.
                GlobalData.islocationId1Open =  BoolHelper.Parse
                    (PlayerSave.GetInt("islocationId1Open").ToString());
            }else{
                GlobalData.islocationId1Open = true;

                PlayerSave.SetString(
                        "islocationId1Open",
                        1.ToString()
                    );
            }
            
            // ロケーション開放
            if(PlayerSave.HasKey("islocationId2Open")){
                GlobalData.islocationId2Open =  BoolHelper.Parse
                    (PlayerSave.GetInt("islocationId2Open").ToString());
            }else{
                GlobalData.islocationId2Open = false;

                PlayerSave.SetString(
                        "islocationId2Open",
                        0.ToString()
                    );
            }
            
            
            // ロケーション開放
            if(PlayerSave.HasKey("islocationId3Open")){
                GlobalData.islocationId3Open =  BoolHelper.Parse
                    (PlayerSave.GetInt("islocationId3Open").ToString());
            }else{
                GlobalData.islocationId3Open = false;

                PlayerSave.SetString(
                        "islocationId3Open",
                        0.ToString()
                    );
            }
                        
            
            // ロケーション開放
            if(PlayerSave.HasKey("islocationId4Open")){
                GlobalData.islocationId4Open =  BoolHelper.Parse
                    (PlayerSave.GetInt("islocationId4Open").ToString());
            }else{
                GlobalData.islocationId4Open = false;

                PlayerSave.SetString(
                        "islocationId4Open",
                        0.ToString()
                    );
            }

            // スコア
            if(PlayerSave.HasKey("TotalScore")){
                // Scores are plain ints; a missing key becomes 0 in both the static and storage.
                GlobalData.totalScore =  PlayerSave.GetInt("TotalScore");
            }else{
                
                GlobalData.totalScore = 0;

                PlayerSave.SetString(
                        "TotalScore",
                        GlobalData.totalScore.ToString()
                    );
            }

            // スコア
            if(PlayerSave.HasKey("NromalModeTotalScore")){
                // The key text NromalModeTotalScore is identical in every read and write in this
                // class. Changing it in one place would leave the stored value unread.
                GlobalData.normalModeTotalScore =  PlayerSave.GetInt("NromalModeTotalScore");
            }else{
                
                GlobalData.normalModeTotalScore = 0;

                PlayerSave.SetString(
                        "NromalModeTotalScore",
                        GlobalData.normalModeTotalScore.ToString()
                    );
            }

            // スコア
            if(PlayerSave.HasKey("HardModeTotalScore")){
                GlobalData.hardModeTotalScore =  PlayerSave.GetInt("HardModeTotalScore");
            }else{
                
                GlobalData.hardModeTotalScore = 0;

                PlayerSave.SetString(
                        "HardModeTotalScore",
                        GlobalData.hardModeTotalScore.ToString()
                    );
            }
            
            // 獲得した報酬によるスコア
            if(PlayerSave.HasKey("GetRewardTotalScore")){
                GlobalData.getRewardTotalScore =  PlayerSave.GetInt("GetRewardTotalScore");
            }else{
                
                GlobalData.getRewardTotalScore = 0;

                PlayerSave.SetString(
                        "GetRewardTotalScore",
                        GlobalData.getRewardTotalScore.ToString()
                    );
            }

            // 獲得した報酬による回復薬
            if(PlayerSave.HasKey("GetRewardTotalPotion")){
                GlobalData.getRewardTotalPotion =  PlayerSave.GetInt("GetRewardTotalPotion");
            }else{
                
                GlobalData.getRewardTotalPotion = 0;

                PlayerSave.SetString(
                        "GetRewardTotalPotion",
                        GlobalData.getRewardTotalPotion.ToString()
                    );
            }

            // 獲得した報酬によるまきえ
            if(PlayerSave.HasKey("GetRewardTotalChum")){
                GlobalData.getRewardTotalChum =  PlayerSave.GetInt("GetRewardTotalChum");
            }else{
                
                GlobalData.getRewardTotalChum = 0;

                PlayerSave.SetString(
                        "GetRewardTotalChum",
                        GlobalData.getRewardTotalChum.ToString()
                    );
            }

            // ヒット回数によるスコア
            if(PlayerSave.HasKey("GetHitTotalScore")){
                GlobalData.getHitTotalScore =  PlayerSave.GetInt("GetHitTotalScore");
            }else{
                
                GlobalData.getHitTotalScore = 0;

                PlayerSave.SetString(
                        "GetHitTotalScore",
                        GlobalData.getHitTotalScore.ToString()
                    );
            }
            
            // 最終日

            if(PlayerSave.HasKey("LastDateYear")){
                // The last-day parts must load before the isTwitterPush block, which builds a
                // DateTime from them. A missing part is replaced by today's value and stored.
                GlobalData.lastYear =  PlayerSave.GetInt("LastDateYear");
            }else{
                GlobalData.lastYear =  System.DateTime.Now.Year;
                PlayerSave.SetString(
                        "LastDateYear",
                        System.DateTime.Now.Year.ToString()
                    );
            }
            
            if(PlayerSave.HasKey("LastDateMonth")){
                GlobalData.lastMonth =  PlayerSave.GetInt("LastDateMonth");
            }else{
                GlobalData.lastMonth =  System.DateTime.Now.Month;
                PlayerSave.SetString(
                        "LastDateMonth",
                        System.DateTime.Now.Month.ToString()
                    );
            }
            
            if(PlayerSave.HasKey("LastDateDay")){
                GlobalData.lastDay =  PlayerSave.GetInt("LastDateDay");
            }else{
                GlobalData.lastDay =  System.DateTime.Now.Day;
                PlayerSave.SetString(
                        "LastDateDay",
                        System.DateTime.Now.Day.ToString()
                    );
            }

            // Twitter Push
            if(PlayerSave.HasKey("isTwitterPush")){

                // The stored flag is loaded first and may then be cleared by the day comparison
                // below.
                GlobalData.isTwitterPush =  BoolHelper.Parse
                    (PlayerSave.GetInt("isTwitterPush").ToString());
                
                // Both dates are built with no time part, so the comparison is by calendar day
                // only.
                System.DateTime dateTimeNow = new System.DateTime(
                System.DateTime.Now.Year,
                System.DateTime.Now.Month,
                System.DateTime.Now.Day);

                // new DateTime throws ArgumentOutOfRangeException if the stored year, month and
                // day do not form a valid date, for example a stored month of 0. That would end
                // this coroutine before isStart becomes true.
                System.DateTime dateTimeOld = new System.DateTime(
                GlobalData.lastYear,
                GlobalData.lastMonth,
                GlobalData.lastDay);
                
                // DateTime.CompareTo returns a negative value when the old day is earlier than
                // today, 0 when it is today, and a positive value when it is later.
                int ret = dateTimeOld.CompareTo(dateTimeNow); 
                
                switch (ret)
                {
                // Only an earlier stored day changes anything. With a last day of the 3rd and
                // today the 4th, the flag is cleared, so a true value lasts until the calendar day
                // changes. A stored day equal to or later than today keeps the loaded value.
                case -1:
                    GlobalData.isTwitterPush =  false;

                    break;
                case 0:

                    break;
                case 1:

                    break;
                }


            }else{
                // Missing key: the flag starts false and 0 is stored.
                GlobalData.isTwitterPush =  false;

                PlayerSave.SetString(
                        "isTwitterPush",
                        0.ToString()
                    );
            }

            
            // 音
            SoundManager.Instance.volume.Mute = !GlobalData.optionData.isMute;


            // The obtained-kind count and queue are rebuilt from scratch on each load, so they
            // reflect only the dura keys in storage.
            GlobalData.duraKindCount = 0;
            GlobalData.duraKindQueue = new Queue();

            // Scans dura1 to dura(DuraDataKindNum - 1) in ascending order, so the queue holds
            // indices from lowest to highest. For example, dura1 = 2, dura2 = 0 and dura3 missing
            // give a count of 1, a queue holding 1, and dura3 written as 0.
            for(int i = 1; i < Consts.DuraDataKindNum; i++)
            {

                if(PlayerSave.HasKey("dura" + i.ToString())){

                    // 1以上なら取得済み
                    if(PlayerSave.GetInt("dura" + i.ToString()) > 0 ){
                        // Any positive stored value marks the kind as obtained, while 0 or
                        // negative values are skipped. Count and queue change together, so the
                        // count equals the number of queued indices.
                        GlobalData.duraKindCount++;
                        GlobalData.duraKindQueue.Enqueue(i);
                    }

                }else{

                    // Missing keys in the scanned range are created as 0, so later scans and
                    // writes find them.
                    PlayerSave.SetString("dura" + i.ToString(),0.ToString());

                }

            }


        }   

        // Raised only after the chosen branch has run completely; OnApplicationPause saves nothing
        // until then.
        isStart = true;

    }



    //  アプリが最小化、もしくは、終了したときに呼ばれる(２回呼ばれる）
    public void OnApplicationPause(bool pauseStatus)
    {




        // Saving runs only after InitData has finished. This keeps statics that are not yet loaded
        // from overwriting stored values, and ensures optionData exists before it is read. The
        // pause and resume branches write the same keys from the same statics and then call Save.
        if( isStart )
        {

            // 一時停止
            if( pauseStatus ){

                // ライフ
                PlayerSave.SetString(
                        "Life",
                        LifeCount.life.ToString()
                    );

                // 回復薬
                PlayerSave.SetString(
                        "Potion",
                        ItemCount.kaihukuyaku.ToString()
                    );

                // 撒餌
                PlayerSave.SetString(
                        "Chum",
                        ItemCount.makie.ToString()
                    );

                // 最終日をセット
                GlobalData.lastYear = System.DateTime.Now.Year;
                GlobalData.lastMonth = System.DateTime.Now.Month;
                GlobalData.lastDay = System.DateTime.Now.Day;
                // The last-play day is moved to today before it is written. The next InitData
                // compares against this day when deciding whether to clear isTwitterPush.
                GlobalData.lastDate = new System.DateTime(
                    System.DateTime.Now.Year,
                    System.DateTime.Now.Month,
                    System.DateTime.Now.Day);

                // The current time passes through PassingTime.GetUnixTime; the result, possibly
                // shifted below, is stored under LastTime.
                System.DateTime dateTimeNow = System.DateTime.Now;
                var unixTime = PassingTime.GetUnixTime(dateTimeNow) ;

                
                // LifeTime.sabunTime is subtracted only while it is below 900 (15*60), and the
                // cast drops any fraction. For example, unixTime 1000000 with sabunTime 120.7
                // gives 1000000 - 120 = 999880. With sabunTime 900 or more, the unshifted time is
                // saved.
                if (LifeTime.sabunTime < 15*60) {

                    // sendTime - sabunTime(並行の差をマイナス)
                    
                    DebugUtils.Log("unixTime - LifeTime.sabunTime");
                    DebugUtils.Log("old unixTime:" + unixTime);
                    unixTime = unixTime - (int)LifeTime.sabunTime;
                
                    DebugUtils.Log("LifeTime.sabunTime:" + LifeTime.sabunTime);
                    DebugUtils.Log("new unixTime:" + unixTime);
                }

                // 最終時間をセット
                PlayerSave.SetString(
                    "LastTime",
                    unixTime.ToString()
                );

                //--- OptionData ---
                PlayerSave.SetString(
                        "Help",
                        BoolHelper.ToInt(GlobalData.optionData.isHelp).ToString()
                    );

                // isMute is stored under Sound through BoolHelper.ToInt; this is the key InitData
                // reads back into isMute.
                PlayerSave.SetString(
                        "Sound",
                        BoolHelper.ToInt(GlobalData.optionData.isMute).ToString()
                    );

                PlayerSave.SetString(
                        "Vibration",
                        BoolHelper.ToInt(GlobalData.optionData.isVibration).ToString()
                    );

                PlayerSave.SetString(
                        "HardMode",
                        BoolHelper.ToInt(GlobalData.optionData.isHardMode).ToString()
                    );

                // チュートリアル
                PlayerSave.SetString(
                    "isTutorial",
                    BoolHelper.ToInt(GlobalData.isTutorial).ToString()
                );

                // ロケーション開放
                PlayerSave.SetString(
                    "islocationId1Open",
                    BoolHelper.ToInt(GlobalData.islocationId1Open).ToString()
                );
                                
                // ロケーション開放
                PlayerSave.SetString(
                    "islocationId2Open",
                    BoolHelper.ToInt(GlobalData.islocationId2Open).ToString()
                );
                                
                // ロケーション開放
                PlayerSave.SetString(
                    "islocationId3Open",
                    BoolHelper.ToInt(GlobalData.islocationId3Open).ToString()
                );
                                
                // ロケーション開放
                PlayerSave.SetString(
                    "islocationId4Open",
                    BoolHelper.ToInt(GlobalData.islocationId4Open).ToString()
                );

                // スコア
                PlayerSave.SetString(
                        "TotalScore",
                        GlobalData.totalScore.ToString()
                    );

                // スコア
                PlayerSave.SetString(
                        "NromalModeTotalScore",
                        GlobalData.normalModeTotalScore.ToString()
                    );

                // スコア
                PlayerSave.SetString(
                        "HardModeTotalScore",
                        GlobalData.hardModeTotalScore.ToString()
                    );



                // 獲得した報酬によるスコア
                PlayerSave.SetString(
                    "GetRewardTotalScore",
                    GlobalData.getRewardTotalScore.ToString()
                );
                
                // 獲得した報酬による回復薬
                PlayerSave.SetString(
                    "GetRewardTotalPotion",
                    GlobalData.getRewardTotalPotion.ToString()
                );

                // 獲得した報酬によるまきえ
                PlayerSave.SetString(
                    "GetRewardTotalChum",
                    GlobalData.getRewardTotalChum.ToString()
                );

                // ヒット回数によるスコア
                PlayerSave.SetString(
                    "GetHitTotalScore",
                    GlobalData.getHitTotalScore.ToString()
                );

                // These write the day just set above, not the day loaded at startup.
                PlayerSave.SetString(
                        "LastDateYear",
                        GlobalData.lastYear.ToString()
                    );

                PlayerSave.SetString(
                        "LastDateMonth",
                        GlobalData.lastMonth.ToString()
                    );

                PlayerSave.SetString(
                        "LastDateDay",
                        GlobalData.lastDay.ToString()
                    );



                // Twitter
                PlayerSave.SetString(
                        "isTwitterPush",
                        BoolHelper.ToInt(GlobalData.isTwitterPush).ToString()
                    );

                // Save runs at the end of the branch so every key above reaches storage together.
                PlayerSave.Save();

            }else{
                // 再開

                // ライフ
                PlayerSave.SetString(
                        "Life",
                        LifeCount.life.ToString()
                    );

                // 回復薬
                PlayerSave.SetString(
                        "Potion",
                        ItemCount.kaihukuyaku.ToString()
                    );

                // 撒餌
                PlayerSave.SetString(
                        "Chum",
                        ItemCount.makie.ToString()
                    );

                // 最終日をセット
                GlobalData.lastYear = System.DateTime.Now.Year;
                GlobalData.lastMonth = System.DateTime.Now.Month;
                GlobalData.lastDay = System.DateTime.Now.Day;
                GlobalData.lastDate = new System.DateTime(
                    System.DateTime.Now.Year,
                    System.DateTime.Now.Month,
                    System.DateTime.Now.Day);

                // Resume repeats the pause branch step for step, so LastTime and the last-play day
                // also mark the most recent resume.
                System.DateTime dateTimeNow = System.DateTime.Now;
                var unixTime = PassingTime.GetUnixTime(dateTimeNow) ;

                
                if (LifeTime.sabunTime < 15*60) {

                    // sendTime - sabunTime(並行の差をマイナス)
                    
                    DebugUtils.Log("unixTime - LifeTime.sabunTime");
                    DebugUtils.Log("old unixTime:" + unixTime);
                    unixTime =  unixTime - (int)LifeTime.sabunTime;
                
                    DebugUtils.Log("LifeTime.sabunTime:" + LifeTime.sabunTime);
                    DebugUtils.Log("new unixTime:" + unixTime);
                }

                // 最終時間をセット
                PlayerSave.SetString(
                    "LastTime",
                    unixTime.ToString()
                );

                //--- OptionData ---
                PlayerSave.SetString(
                        "Help",
                        BoolHelper.ToInt(GlobalData.optionData.isHelp).ToString()
                    );

                PlayerSave.SetString(
                        "Sound",
                        BoolHelper.ToInt(GlobalData.optionData.isMute).ToString()
                    );

                PlayerSave.SetString(
                        "Vibration",
                        BoolHelper.ToInt(GlobalData.optionData.isVibration).ToString()
                    );

                PlayerSave.SetString(
                        "HardMode",
                        BoolHelper.ToInt(GlobalData.optionData.isHardMode).ToString()
                    );

                // チュートリアル
                PlayerSave.SetString(
                    "isTutorial",
                    BoolHelper.ToInt(GlobalData.isTutorial).ToString()
                );

                // ロケーション開放
                PlayerSave.SetString(
                    "islocationId1Open",
                    BoolHelper.ToInt(GlobalData.islocationId1Open).ToString()
                );
                                
                // ロケーション開放
                PlayerSave.SetString(
                    "islocationId2Open",
                    BoolHelper.ToInt(GlobalData.islocationId2Open).ToString()
                );
                                
                // ロケーション開放
                PlayerSave.SetString(
                    "islocationId3Open",
                    BoolHelper.ToInt(GlobalData.islocationId3Open).ToString()
                );
                                
                // ロケーション開放
                PlayerSave.SetString(
                    "islocationId4Open",
                    BoolHelper.ToInt(GlobalData.islocationId4Open).ToString()
                );

                // スコア
                PlayerSave.SetString(
                        "TotalScore",
                        GlobalData.totalScore.ToString()
                    );

                // スコア
                PlayerSave.SetString(
                        "NromalModeTotalScore",
                        GlobalData.normalModeTotalScore.ToString()
                    );

                // スコア
                PlayerSave.SetString(
                        "HardModeTotalScore",
                        GlobalData.hardModeTotalScore.ToString()
                    );


                // 獲得した報酬によるスコア
                PlayerSave.SetString(
                    "GetRewardTotalScore",
                    GlobalData.getRewardTotalScore.ToString()
                );
                
                // 獲得した報酬による回復薬
                PlayerSave.SetString(
                    "GetRewardTotalPotion",
                    GlobalData.getRewardTotalPotion.ToString()
                );

                // 獲得した報酬によるまきえ
                PlayerSave.SetString(
                    "GetRewardTotalChum",
                    GlobalData.getRewardTotalChum.ToString()
                );

                // ヒット回数によるスコア
                PlayerSave.SetString(
                    "GetHitTotalScore",
                    GlobalData.getHitTotalScore.ToString()
                );

                PlayerSave.SetString(
                        "LastDateYear",
                        GlobalData.lastYear.ToString()
                    );

                PlayerSave.SetString(
                        "LastDateMonth",
                        GlobalData.lastMonth.ToString()
                    );

                PlayerSave.SetString(
                        "LastDateDay",
                        GlobalData.lastDay.ToString()
                    );
                // Twitter
                PlayerSave.SetString(
                        "isTwitterPush",
                        BoolHelper.ToInt(GlobalData.isTwitterPush).ToString()
                    );

                // Flushes the keys written on resume.
                PlayerSave.Save();

            }


        }

    }

    //  アプリが終了した時に呼ばれる.
    public void OnApplicationQuit()
    {

        // ライフ
        PlayerSave.SetString(
                "Life",
                LifeCount.life.ToString()
            );

        // 回復薬
        PlayerSave.SetString(
                "Potion",
                ItemCount.kaihukuyaku.ToString()
            );

        // 撒餌
        PlayerSave.SetString(
                "Chum",
                ItemCount.makie.ToString()
            );

        // Quit writes the same keys as OnApplicationPause, including the Life, Potion and Chum
        // values written just above. It has no isStart check, so it writes whatever the statics
        // hold at that moment. The time is read here, before the last-play day is refreshed, and
        // both come from DateTime.Now.
        System.DateTime dateTimeNow = System.DateTime.Now;
        var unixTime = PassingTime.GetUnixTime(dateTimeNow) ;

        


        // 最終日をセット
        GlobalData.lastYear = System.DateTime.Now.Year;
        GlobalData.lastMonth = System.DateTime.Now.Month;
        GlobalData.lastDay = System.DateTime.Now.Day;
        GlobalData.lastDate = new System.DateTime(
            System.DateTime.Now.Year,
            System.DateTime.Now.Month,
            System.DateTime.Now.Day);

        // Same rule as on pause: a LifeTime.sabunTime below 900 is subtracted before LastTime is
        // stored.
        if (LifeTime.sabunTime < 15*60) {

            // sendTime - sabunTime(並行の差をマイナス)
            
            DebugUtils.Log("unixTime - LifeTime.sabunTime");
            DebugUtils.Log("old unixTime:" + unixTime);
            unixTime = unixTime - (int)LifeTime.sabunTime;
        
            DebugUtils.Log("LifeTime.sabunTime:" + LifeTime.sabunTime);
            DebugUtils.Log("new unixTime:" + unixTime);
        }

        // 最終時間をセット
        PlayerSave.SetString(
            "LastTime",
            unixTime.ToString()
        );

        //--- OptionData ---

        PlayerSave.SetString(
                "Help",
                BoolHelper.ToInt(GlobalData.optionData.isHelp).ToString()
            );

        PlayerSave.SetString(
                "Sound",
                BoolHelper.ToInt(GlobalData.optionData.isMute).ToString()
            );

        PlayerSave.SetString(
                "Vibration",
                BoolHelper.ToInt(GlobalData.optionData.isVibration).ToString()
            );

        PlayerSave.SetString(
                "HardMode",
                BoolHelper.ToInt(GlobalData.optionData.isHardMode).ToString()
            );

        // チュートリアル
        PlayerSave.SetString(
            "isTutorial",
            BoolHelper.ToInt(GlobalData.isTutorial).ToString()
        );

        // ロケーション開放
        PlayerSave.SetString(
            "islocationId1Open",
            BoolHelper.ToInt(GlobalData.islocationId1Open).ToString()
        );
                        
        // ロケーション開放
        PlayerSave.SetString(
            "islocationId2Open",
            BoolHelper.ToInt(GlobalData.islocationId2Open).ToString()
        );
                        
        // ロケーション開放
        PlayerSave.SetString(
            "islocationId3Open",
            BoolHelper.ToInt(GlobalData.islocationId3Open).ToString()
        );
                        
        // ロケーション開放
        PlayerSave.SetString(
            "islocationId4Open",
            BoolHelper.ToInt(GlobalData.islocationId4Open).ToString()
        );

        // スコア
        PlayerSave.SetString(
                "TotalScore",
                GlobalData.totalScore.ToString()
            );

        // スコア
        PlayerSave.SetString(
                "NromalModeTotalScore",
                GlobalData.normalModeTotalScore.ToString()
            );

        // スコア
        PlayerSave.SetString(
                "HardModeTotalScore",
                GlobalData.hardModeTotalScore.ToString()
            );


        // 獲得した報酬によるスコア
        PlayerSave.SetString(
            "GetRewardTotalScore",
            GlobalData.getRewardTotalScore.ToString()
        );
        
        // 獲得した報酬による回復薬
        PlayerSave.SetString(
            "GetRewardTotalPotion",
            GlobalData.getRewardTotalPotion.ToString()
        );

        // 獲得した報酬によるまきえ
        PlayerSave.SetString(
            "GetRewardTotalChum",
            GlobalData.getRewardTotalChum.ToString()
        );

        // ヒット回数によるスコア
        PlayerSave.SetString(
            "GetHitTotalScore",
            GlobalData.getHitTotalScore.ToString()
        );

        PlayerSave.SetString(
                "LastDateYear",
                GlobalData.lastYear.ToString()
            );

        PlayerSave.SetString(
                "LastDateMonth",
                GlobalData.lastMonth.ToString()
            );

        PlayerSave.SetString(
                "LastDateDay",
                GlobalData.lastDay.ToString()
            );

        // Twitter
        PlayerSave.SetString(
                "isTwitterPush",
                BoolHelper.ToInt(GlobalData.isTwitterPush).ToString()
            );

        // Flushes every key written in this handler.
        PlayerSave.Save();

    }

    //---- 全削除 -------
    public static void AllDelete(string loadLevelName = "")
    {
        // Wipes every PlayerSave key, then returns the statics and storage to the first-play
        // defaults, including scores and dura progress. It also writes fromSecondPlayFlg, so the
        // next InitData takes the load branch and reads these defaults back. It ends by saving and
        // loading a scene.
        PlayerSave.DeleteAll();

        // 初期化
        LifeCount.life = 10;
        // These are the same defaults as first play: 10 lives, 0 potions, 3 chum, and all options
        // on except hard mode.
        ItemCount.kaihukuyaku = 0;
        ItemCount.makie = 3;
        GlobalData.optionData = new OptionData();
        GlobalData.optionData.isHelp = true;
        GlobalData.optionData.isMute = true;
        GlobalData.optionData.isVibration = true;
        GlobalData.optionData.isHardMode = false;

        GlobalData.isTutorial = true;//初期化しなくても大丈夫だが
        GlobalData.islocationId1Open = true;
        GlobalData.islocationId2Open = false;
        GlobalData.islocationId3Open = false;
        GlobalData.islocationId4Open = false;

        GlobalData.isTwitterPush = false;
        GlobalData.lastYear =  System.DateTime.Now.Year;
        GlobalData.lastMonth =  System.DateTime.Now.Month;
        GlobalData.lastDay =  System.DateTime.Now.Day;
        GlobalData.lastDate = new System.DateTime(
            System.DateTime.Now.Year,
            System.DateTime.Now.Month,
            System.DateTime.Now.Day);

        // Scores are zeroed in memory as well as in storage; the first-play branch of InitData
        // writes them only to storage.
        GlobalData.totalScore = 0;
        GlobalData.normalModeTotalScore = 0;
        GlobalData.hardModeTotalScore = 0;
        GlobalData.getRewardTotalScore = 0;
        GlobalData.getRewardTotalPotion = 0;
        GlobalData.getRewardTotalChum = 0;
        GlobalData.getHitTotalScore = 0;

        // 初期化
        PlayerSave.SetString(
                "Life",
                LifeCount.life.ToString()
            );

        PlayerSave.SetString(
                "Potion",
                ItemCount.kaihukuyaku.ToString()
            );

        PlayerSave.SetString(
                "Chum",
                ItemCount.makie.ToString()
            );
        
        // LastTime returns to 0, the value first play writes.
        PlayerSave.SetString(
                "LastTime",
                0.ToString()
            );

        //ダーヒットしているアイテム削除するの
        foreach(DuraData duraDataTmp in GlobalData.duraData)
        {
            // Every DuraData entry is reset to a count of 0; GlobalData.duraData must be non-null,
            // or the foreach throws.
            duraDataTmp.getCount = 0;
        }
        

        //ダーヒット番号削除
        for(int i = 1; i < Consts.DuraDataKindNum; i++)
        {
            // Only dura1 to dura(DuraDataKindNum - 1) are rewritten, the same range InitData
            // scans.
            PlayerSave.SetString(
                    "dura" + i,
                    0.ToString()
                );
        }

        // ダーヒットした番号削除
        GlobalData.duraKindCount = 0;
        // Clear needs duraKindQueue to be non-null; in this class it is assigned only in the load
        // branch of InitData.
        GlobalData.duraKindQueue.Clear();


        // Writing this flag keeps the wiped store from looking like a fresh install, so the next
        // InitData reads back the values set here.
        PlayerSave.SetString(
            "fromSecondPlayFlg",
            1.ToString()
        );

        //---  OptionData ---

        PlayerSave.SetString(
            "Help",
            1.ToString()
        );

        PlayerSave.SetString(
            "Sound",
            1.ToString()
        );

        PlayerSave.SetString(
            "Vibration",
            1.ToString()
        );

        PlayerSave.SetString(
            "HardMode",
            0.ToString()
        );

        // チュートリアル
        PlayerSave.SetString(
            "isTutorial",
            1.ToString()
        );
        
        // ロケーション開放
        PlayerSave.SetString(
            "islocationId1Open",
            1.ToString()
        );
                        
        PlayerSave.SetString(
            "islocationId2Open",
            0.ToString()
        );
                        
        PlayerSave.SetString(
            "islocationId3Open",
            0.ToString()
        );
                        
        PlayerSave.SetString(
            "islocationId4Open",
            0.ToString()
        );

        // スコア
        PlayerSave.SetString(
            "TotalScore",
            0.ToString()
        );
        // スコア
        PlayerSave.SetString(
            "NromalModeTotalScore",
            0.ToString()
        );
        // スコア
        PlayerSave.SetString(
            "HardModeTotalScore",
            0.ToString()
        );
                       
        
        // 獲得した報酬によるスコア
        PlayerSave.SetString(
            "GetRewardTotalScore",
            0.ToString()
        );
        
        // 獲得した報酬による回復薬
        PlayerSave.SetString(
            "GetRewardTotalPotion",
            0.ToString()
        );

        // 獲得した報酬によるまきえ
        PlayerSave.SetString(
            "GetRewardTotalChum",
            0.ToString()
        );

        // ヒット回数によるスコア
        PlayerSave.SetString(
            "GetHitTotalScore",
            0.ToString()
        );
        
        // 最終日
        PlayerSave.SetString(
            "LastDateYear",
            System.DateTime.Now.Year.ToString()
        );
        PlayerSave.SetString(
            "LastDateMonth",
            System.DateTime.Now.Month.ToString()
        );
        PlayerSave.SetString(
            "LastDateDay",
            System.DateTime.Now.Day.ToString()
        );

        // Twitter
        PlayerSave.SetString(
            "isTwitterPush",
            0.ToString()
        );
                    
        // 保存
        PlayerSave.Save();


        // An empty name reloads through ApplicationHelper.LoadLevelReload(false), and any other
        // value goes to LoadLevel. A null argument does not equal string.Empty, so it reaches
        // LoadLevel.
        if(loadLevelName != string.Empty)
        {
            ApplicationHelper.LoadLevel(loadLevelName);
        } 
        else
        {
            ApplicationHelper.LoadLevelReload(false);
        }



    }


    //---- ダーヒット全リセット -------
    public static void AllDuraReset(string loadLevelName = "")
    {

        //ダーヒットしているアイテム削除するの
        foreach(DuraData duraDataTmp in GlobalData.duraData)
        {
            // Clears dura progress in memory and storage, empties the obtained-kind count and
            // queue, and leaves only location 1 open. The location flags change only in GlobalData
            // here and reach storage on the next pause, resume or quit. The Save below flushes the
            // dura keys.
            duraDataTmp.getCount = 0;
        }
        

        //ダーヒット番号削除
        for(int i = 1; i < Consts.DuraDataKindNum; i++)
        {
            PlayerSave.SetString(
                    "dura" + i,
                    0.ToString()
                );
        }

         // ロケーション開放
        GlobalData.islocationId1Open = true;
        GlobalData.islocationId2Open = false;
        GlobalData.islocationId3Open = false;
        GlobalData.islocationId4Open = false;

        // ダーヒットした番号削除
        GlobalData.duraKindCount = 0;
        // The queue is emptied rather than rescanned because every dura key was just set to 0. It
        // has the same non-null requirement as in AllDelete.
        GlobalData.duraKindQueue.Clear();


        // 保存
        PlayerSave.Save();


        // The scene is chosen by the same rule as in AllDelete.
        if(loadLevelName != string.Empty)
        {
            ApplicationHelper.LoadLevel(loadLevelName);
        } 
        else
        {
            ApplicationHelper.LoadLevelReload(false);
        }



    }

    //---- コンプリート -------
    public static void AllDuraComlete(string loadLevelName = "")
    {

        //全アイテムをヒット済みにする
        foreach(DuraData duraDataTmp in GlobalData.duraData)
        {
            // Marks every DuraData entry and every dura key as obtained with a count of 1, and
            // opens locations 1 to 3 while leaving 4 closed. It then rebuilds the count and queue
            // by rescanning storage rather than setting them directly.
            duraDataTmp.getCount = 1;
        }
        

        //ダーヒット番号を全て設定
        for(int i = 1; i < Consts.DuraDataKindNum; i++)
        {
            PlayerSave.SetString(
                    "dura" + i,
                    1.ToString()
                );
        }

        // ロケーション開放
        GlobalData.islocationId1Open = true;
        // These flags are set directly, not from the unlock thresholds SelectDuraSetCount uses. As
        // in AllDuraReset, they reach storage only on a later pause, resume or quit.
        GlobalData.islocationId2Open = true;
        GlobalData.islocationId3Open = true;
        GlobalData.islocationId4Open = false;

        // ダーヒットした番号削除
        GlobalData.duraKindCount = 0;
        // Count and queue are emptied first, so the rescan below starts from zero instead of
        // adding to old values.
        GlobalData.duraKindQueue.Clear();



        // Every key was just written as 1, so the rescan counts each index as long as GetInt reads
        // that text back as 1. With DuraDataKindNum 5, the count would be 4 and the queue 1, 2, 3,
        // 4.
        for(int i = 1; i < Consts.DuraDataKindNum; i++)
        {

            if(PlayerSave.HasKey("dura" + i.ToString())){

                // 1以上なら取得済み
                if(PlayerSave.GetInt("dura" + i.ToString()) > 0 ){
                    GlobalData.duraKindCount++;
                    GlobalData.duraKindQueue.Enqueue(i);
                }

            }else{

                PlayerSave.SetString("dura" + i.ToString(),0.ToString());

            }

        }



        // 保存
        PlayerSave.Save();


        if(loadLevelName != string.Empty)
        {
            ApplicationHelper.LoadLevel(loadLevelName);
        } 
        else
        {
            ApplicationHelper.LoadLevelReload(false);
        }



    }


    //---- 指定番号の個数設定 -------
    public static void SelectDuraSetCount(int no , int num , string loadLevelName = "")
    {

        //指定番号のアイテムの個数を設定
        foreach(DuraData duraDataTmp in GlobalData.duraData)
        {
            // Only the first DuraData whose no matches gets num, and the search stops there, so
            // later entries with the same no keep their count. The key below is written even when
            // no entry matches.
            if(duraDataTmp.no == no)
            {
                duraDataTmp.getCount = num;
                break;
            }
        }

    
        // The key is built from no as given. A no outside 1 to DuraDataKindNum - 1 is stored but
        // ignored by the rescan, so it never affects the count or the locations.
        PlayerSave.SetString(
            "dura" + no.ToString(),
                num.ToString()
        );


        // ダーヒットした番号削除
        GlobalData.duraKindCount = 0;
        // Count and queue are rebuilt from all dura keys, so this key's new value is combined with
        // every other stored value. A num of 0 or less leaves the kind out.
        GlobalData.duraKindQueue.Clear();



        for(int i = 1; i < Consts.DuraDataKindNum; i++)
        {

            if(PlayerSave.HasKey("dura" + i.ToString())){

                // 1以上なら取得済み
                if(PlayerSave.GetInt("dura" + i.ToString()) > 0 ){
                    GlobalData.duraKindCount++;
                    GlobalData.duraKindQueue.Enqueue(i);
                }

            }else{

                // Missing keys in the scanned range are created as 0, as in InitData.
                PlayerSave.SetString("dura" + i.ToString(),0.ToString());

            }

        }
        
        //　アイテムの数によって地点開放
        GlobalData.islocationId1Open = true;
        // Each location opens once the obtained-kind count reaches its threshold constant, and
        // closes again if a later call drops the count below it. For example, a count of 7 with
        // thresholds of 5, 10 and 15 opens location 2 and keeps 3 and 4 closed. These flags reach
        // storage only on the next pause, resume or quit.
        GlobalData.islocationId2Open = GlobalData.duraKindCount >= Consts.KaigishituAreaUnlockCount ? true : false;
        GlobalData.islocationId3Open = GlobalData.duraKindCount >= Consts.KabunushiSoukaiAreaUnlockCount ? true : false;
        GlobalData.islocationId4Open = GlobalData.duraKindCount >= Consts.KokkaiGizidouAreaUnlockCount ? true : false;

        // 保存
        PlayerSave.Save();


        // The Save above stores the dura key; the scene then loads by the same rule as in
        // AllDelete.
        if(loadLevelName != string.Empty)
        {
            ApplicationHelper.LoadLevel(loadLevelName);
        } 
        else
        {
            ApplicationHelper.LoadLevelReload(false);
        }



    }


    // Update is called once per frame
    void Update () {
    }
}
