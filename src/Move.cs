/*
 * Scene-change handlers. Each one loads a single level through ApplicationHelper.LoadLevel, and
 * some first change the sound through SoundManager.
 */
using UnityEngine;

public class Move : MonoBehaviour 
{
    void MoveTop()
    {
        // Stopping the BGM first leaves only the decide sound playing while the title loads.
        SoundManager.Instance.StopBGM();

        //タイトルへ戻るボタン効果音再生
        SoundManager.Instance.PlaySE(SE_TYPE.DECIDE);

        ApplicationHelper.LoadLevel(Levels.Title);
    }
    void MoveAreaSelect()
    {
        //遷移前のBGM、SEを再生
        SoundManager.Instance.SetBGMLoop(true);
        
        SoundManager.Instance.PlaySE(SE_TYPE.SEARCH_MAKIE);
        
        //遷移
        ApplicationHelper.LoadLevel(Levels.AreaSelect);
    }
    /// <summary>
    /// The area action, main, hit action and result transitions leave the sound unchanged.
    /// </summary>
    void MoveAreaAction()
    {
        ApplicationHelper.LoadLevel(Levels.AreaAction);
    }
    void MoveMain()
    {
        ApplicationHelper.LoadLevel(Levels.Main);
    }
    void MoveHitAction()
    {
        ApplicationHelper.LoadLevel(Levels.HitAction);
    }
    void MoveResult()
    {
        ApplicationHelper.LoadLevel(Levels.Result);
    }
    void MoveLibrary()
    {
        //遷移前のBGM、SEを再生
        SoundManager.Instance.SetBGMLoop(true);
        SoundManager.Instance.PlaySE(SE_TYPE.SEARCH_MAKIE);

        ApplicationHelper.LoadLevel(Levels.Library);
    }

    /// <summary>
    /// Unlike the area select and library transitions, this one stops the current BGM before it
    /// sets looping and plays the sound.
    /// </summary>
    void MoveCredit()
    {
        //遷移前のBGM、SEを再生
        SoundManager.Instance.StopBGM();
        SoundManager.Instance.SetBGMLoop(true);
        SoundManager.Instance.PlaySE(SE_TYPE.SEARCH_MAKIE);

        ApplicationHelper.LoadLevel(Levels.Credit);
    }
}
