using UnityEngine;

/// <summary>
/// Each method plays its transition sounds before requesting the load, so they start while the
/// current scene is still active.
/// </summary>
public class Move : MonoBehaviour 
{
    void MoveTop()
    {
        SoundManager.Instance.StopBGM();

        //タイトルへ戻るボタン効果音再生
        SoundManager.Instance.PlaySE(SE_TYPE.DECIDE);

        ApplicationHelper.LoadLevel("Start_adtest");
    }
    void MoveAreaSelect()
    {
        //遷移前のBGM、SEを再生
        SoundManager.Instance.SetBGMLoop(true);
        
        SoundManager.Instance.PlaySE(SE_TYPE.SEARCH_MAKIE);
        
        //遷移
        ApplicationHelper.LoadLevel("AreaSelect");
    }
    void MoveAreaAction()
    {
        ApplicationHelper.LoadLevel("AreaAction");
    }
    void MoveMain()
    {
        ApplicationHelper.LoadLevel("Main7");
    }
    void MoveHitAction()
    {
        ApplicationHelper.LoadLevel("HitAction3");
    }
    void MoveResult()
    {
        ApplicationHelper.LoadLevel("Result");
    }
    void MoveLibrary()
    {
        //遷移前のBGM、SEを再生
        SoundManager.Instance.SetBGMLoop(true);
        SoundManager.Instance.PlaySE(SE_TYPE.SEARCH_MAKIE);

        ApplicationHelper.LoadLevel("Library3");
    }

    /// <summary>
    /// Unlike MoveLibrary, the current BGM is stopped first; looping is still switched on.
    /// </summary>
    void MoveCredit()
    {
        //遷移前のBGM、SEを再生
        SoundManager.Instance.StopBGM();
        SoundManager.Instance.SetBGMLoop(true);
        SoundManager.Instance.PlaySE(SE_TYPE.SEARCH_MAKIE);

        ApplicationHelper.LoadLevel("Credit");
    }
}
