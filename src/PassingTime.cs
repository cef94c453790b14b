/*
 * Provides GetUnixTime, which LifeTime uses to turn wall-clock times into whole seconds since the
 * Unix epoch. On Start it logs how many seconds have passed since the static lastTime.
 */
using UnityEngine;

public class PassingTime : MonoBehaviour 
{

    //変数はprefsでの保持前提なしのデータになる、変数の最初の宣言はprefsに保持された前回起動時時間 prefs.SetIntが最初の起動時はnull 
    //起動後からはAppWillの実行後，setIntでlastTimeに現起動時点の時点をprefsで保存
    public static int lastTime;


	// Use this for initialization
	void Start () 
    {
        //アプリ起動ボタンが押したされた瞬間
        System.DateTime nowTime = System.DateTime.Now;


        //Unix時間に変換
        int nowUniSec = GetUnixTime(nowTime);
        
        //前回からの経過時間
        int passingTime = nowUniSec - lastTime;
        
        //アプリ終了直前の秒数を取得して、計算
        DebugUtils.Log("nowTime " + nowUniSec + " -  lastTime " + lastTime + " = passingTime " + passingTime);
	}


    
    //Unixコードに変換するメソッド
    public static int GetUnixTime(System.DateTime targetTime)
    {
        //この値はシステムが動作している場所によって異なるのでtoUniversalTimeメソッドでテキトーな時間点を抑制する
        targetTime = targetTime.ToUniversalTime();
        // Converting to UTC first keeps the result the same in every device time zone. The int
        // cast drops fractional seconds.
        return (int)(targetTime - UNIX_EPOCH).TotalSeconds;

    }
    static System.DateTime UNIX_EPOCH
        = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);

}
