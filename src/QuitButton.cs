/*
 * On Android, pressing Escape plays a sound and opens the quit window animation on Panels.
 * AppliQuitYes quits the application, and AppliQuitNo plays a sound and runs the QuitWindowPushNo
 * animation.
 */
using UnityEngine;

public class QuitButton : MonoBehaviour
{    
    // Use this for initialization
    void Start() 
    {    
        
    }
    
    //二重押し防止のためのFlag
    bool oneTimeFlg;
    
    // Update is called once per frame
    void Update() 
    {
        // GetKey stays true on every frame the key is held, so oneTimeFlg blocks reopening the
        // window until AppliQuitNo clears it.
        if(Application.platform == RuntimePlatform.Android && (Input.GetKey(KeyCode.Escape)) && oneTimeFlg == false)
        {
            //終了ボタン効果音再生
            SoundManager.Instance.PlaySE(SE_TYPE.SEARCH_MAKIE);

            oneTimeFlg = true;
            Panels.animation.Play("QuitWindowOpen"); //Argument値はAnimationWindow上のもの
          
        }
    
    }

    //Destory関数内での自動メモリ開放
    public GameObject Panels;

    public void OnApplicationQuit()
    {
        Panels = null;

        Destroy(this);
    }

    /// <summary>
    /// 終了するか、キャンセルする
    /// </summary>
    void AppliQuitYes() 
    {   
        //終了ボタンを押したら、ゲームを終了        
        Application.Quit();
    }
    
    void AppliQuitNo()
    {
        //終了ボタン効果音再生
        SoundManager.Instance.PlaySE(SE_TYPE.DECIDE);

        oneTimeFlg = false;
        
        Panels.animation.Play("QuitWindowPushNo");
    }
    
    void Destroy()
    {
        Panels = null;
    }

}
