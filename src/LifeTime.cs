/*
 * Restores LifeCount.life at one point per 900 seconds, counting time while the game runs, while
 * it is closed and while it is paused. Start turns the gap since PassingTime.lastTime into points
 * and keeps the remainder in addSec. Update adds real time since startTime to addSec to get
 * sabunTime, and OnApplicationPause adds paused wall-clock seconds to addSec. The static created
 * flag lets only one instance live across scene loads.
 */
using UnityEngine;
using System;

/** ポーズ画面の時間制御 **/
//画面遷移をしてもライフの回復は準備できる
public class LifeTime : MonoBehaviour 
{
    //[sec]
    public float startTime;
    public float countTime;
    public static float sabunTime;
    private float kakunouSabunTime;

    private float firstSec;
    private float firstMin;
    private float nowSec;
    private float nowMin;
    private float difSec;
    private float difMin;

    public float addSec;
    public float totalSec;

    public int oldUniSec;
    public int nowUniSec;
    public int dif;
    public int kakunouDif;

    private System.DateTime pauseTime;
    private System.DateTime resumeTime;

    private int pauseTimeUniSec;
    private int resumeTimeUniSec;

    private bool isPose;

	// Use this for initialization
    void Awake()
    {
        // The first instance survives scene loads and later ones destroy themselves, so reloading
        // a scene neither restarts nor duplicates the timer.
        if (!created)
        {
            // 後に破棄できないようにする
            DontDestroyOnLoad(this.gameObject);
            created = true;
        }
        else
        {
            // 破棄処理
            Destroy(this.gameObject);
        }
    }
    
    static bool created = false;          // 生成されたかどうかのフラグ

	/// <summary>
	/// With life already full, dif is forced to 0 and no offline time carries over. Otherwise a
	/// 2000 second gap gives 2000 / 900 = 2 points and addSec = 2000 % 900 = 200.
	/// </summary>
	void Start () 
    {
        //アプリ起動したらフラグはfalseから
        isPose = false;

        //シーン開始時した瞬間の時間を格納
        startTime = Time.realtimeSinceStartup;

        //アプリ終了直前の秒数
        oldUniSec = PassingTime.lastTime;

        //最初の加算秒数
        addSec = 0.0f;

        #region 第一段階
        //アプリ終了直前の秒数 - いま起動した直後の時間
        System.DateTime nowTime = System.DateTime.Now;

        //Unixに変換
        nowUniSec = PassingTime.GetUnixTime(nowTime);

        //前回終了してから、今起動した経過時間を求めた秒数差（更新前のprefsのUnix）
        dif = LifeCount.life == LifeCount.maxLife ? 0 : nowUniSec - oldUniSec;
        #endregion

        #region 第二段階
        //現状のライフが何秒分かを出す
        kakunouDif = dif;

        //15分で1回復なら900sec　1800secで２回復
        //3600/900 = 4 4回復
        //kakunou % 900　あまり秒を出す　3600 mod 900 余り0
        if (kakunouDif >= 900)
        {
            //回復したい秒数を900で割って出た数字が回復させたいライフ量
            int kaihukuryo = kakunouDif / 900;
            LifeCount.life = Mathf.Clamp(LifeCount.life + kaihukuryo, 0, LifeCount.maxLife);

            //900で割り切れないなら余りを次の回復に持ち越す
            addSec = kakunouDif % 900;
        }
        else
        {
            // A gap under 900 seconds is carried whole. A negative gap delays the next point by
            // that many seconds, because Update adds it to elapsed time.
            addSec = kakunouDif;
        }
        #endregion
	}

    /// <summary>
    /// sabunTime is capped at 900 times the missing points. With life 7 of 10 the cap is 2700, so
    /// one long stretch never awards more than refills life.
    /// </summary>
    void Update()
    {
        if (!isPose)
        {
            //現在のライフが最大値より小さいなら
            if (LifeCount.life < LifeCount.maxLife)
            {
                //時間計算　前後の時間を減算
                countTime = Time.realtimeSinceStartup;

                //計算余り秒数0付近で起きるマイナスの時間を埋める
                sabunTime = Mathf.Clamp(countTime - startTime + addSec, 0.0f, (900 * (LifeCount.maxLife - LifeCount.life)));

                if (sabunTime >= 900.0f && LifeCount.life < LifeCount.maxLife)
                {
                    //経過秒数から回復量を取り出し
                    int kaihukuryo = (int)(sabunTime / 900.0f);
                    LifeCount.life = Mathf.Clamp(LifeCount.life + kaihukuryo, 0, LifeCount.maxLife);
                    // Restarting startTime and keeping only sabunTime % 900 stops seconds from
                    // being counted twice. For example, sabunTime 1950 gives 2 points and leaves
                    // addSec at 150.
                    startTime = Time.realtimeSinceStartup;

                    //900を超えた分をaddSecとして戻して、更新
                    addSec = sabunTime % 900.0f;
                }
            }
            else
            {
                //ライフが最大になったら回復時間をリセット
                startTime = Time.realtimeSinceStartup;
                countTime = 0.0f;
                addSec = 0.0f;
                sabunTime = 0.0f;

                
                if (LifeCount.life != LifeCount.maxLife)
                {
                    LifeCount.life = LifeCount.maxLife;
                }
                
            }
        }
    }

    /// <summary>
    /// This acts only while life is below max. Pausing banks the running seconds and stops Update
    /// through isPose; resuming adds the paused wall-clock seconds.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        //回復途中なら
        if (LifeCount.life < LifeCount.maxLife)
        {
            //trueで一時停止の瞬間 falseが復帰した瞬間
            if (pauseStatus)
            {
                isPose = true;
                DebugUtils.Log("applicationWillResignActive or onPause");

                //int型でposeした時に切捨ての時間を引き継ぐ
                int referenceAdd = (int)(countTime - startTime);
                
                // countTime holds the last reading Update took. startTime is reset on resume, so
                // these banked seconds are not counted again.
                addSec += referenceAdd;
                DebugUtils.Log("addSec:" + addSec);

                //起動中のポーズタイムを作る
                pauseTime = System.DateTime.Now;
                
                //Unix化
                pauseTimeUniSec = PassingTime.GetUnixTime(pauseTime);
            }
            else
            {

                DebugUtils.Log("applicationDidBecomeActive or onResume");
                
                //復帰できる起動中のタイムを作る
                resumeTime = System.DateTime.Now;

                //Unix化
                resumeTimeUniSec = PassingTime.GetUnixTime(resumeTime);


                DebugUtils.Log(pauseTimeUniSec.ToString());
                DebugUtils.Log(resumeTimeUniSec.ToString());


                //復帰秒数
                int diffTimeSec = resumeTimeUniSec - pauseTimeUniSec;
                DebugUtils.Log(diffTimeSec.ToString());

                //一時停止から復帰するまでの時間がマイナスならエラー
                if (diffTimeSec < 0)
                {
                    // If the resume time is earlier than the pause time, life drops to 0 and every
                    // banked second is discarded.
                    LifeCount.life = 0;
                    DebugUtils.Log("diffTimeSec error Life 0");

                    //バグ合ったとしても、そのポーズタイムを回収できてしまうため
                    addSec = 0;
                    startTime = Time.realtimeSinceStartup;
                }
                else
                {
                    addSec += diffTimeSec;
                    DebugUtils.Log("addSec:" + addSec);

                    startTime = Time.realtimeSinceStartup;
                }

                //復帰後にポーズ解除して回復開始
                isPose = false;
            }
        }
    }
}
