using UnityEngine;
using System.Collections;

/// <summary>
/// Wall trigger that asks MainAction to redraw the characters, at most once per 4 s cooldown.
/// </summary>
public class WallHit : MonoBehaviour
{

    private const float WaitTime = 4.0f;
    /// <summary>
    /// Static and shared by every wall, so a hit on any wall restarts the cooldown for all.
    /// </summary>
    public static float wallHitReLotteryWaitTime = WaitTime;
    /// <summary>
    /// The frame whose time the cooldown last took, so it runs down once a frame however many walls
    /// there are.
    /// </summary>
    private static int countFrame = -1;
    void Awake()
    {
        // Restarts the cooldown on each scene load, so no redraw can happen in the first 4 s.
        wallHitReLotteryWaitTime = WaitTime;
    }

    public bool hitcheck = false;

    IEnumerator OnTriggerEnter(Collider collider)
    {


        // The hit is ignored while a redraw is pending or the cooldown is running.
        if (collider.tag == "Fishfook" && !hitcheck && !MainAction.isWallHit && wallHitReLotteryWaitTime <= 0f)
        {	// 相手のTagで当たり判定
            DebugUtils.Log("Wall Hit");
            hitcheck = true;
            MainAction.isWallHit = true;
            wallHitReLotteryWaitTime = WaitTime;


            yield return new WaitForSeconds(0.0f); // 待機

            StopCoroutine(OnTriggerEnter(collider));
        }
    }

    void  Update()
    {
        // The cooldown is held while the redraw is pending and starts counting only after
        // MainAction clears the flag.
        if (MainAction.isWallHit)
        {
            return;
        }

        if (wallHitReLotteryWaitTime > 0f && countFrame != Time.frameCount)
        {
            countFrame = Time.frameCount;
            wallHitReLotteryWaitTime -= Time.deltaTime;
            if (wallHitReLotteryWaitTime <= 0f)
            {
                // Clamped to 0 because the hit test needs a value of 0 or less.
                wallHitReLotteryWaitTime = 0f;
            }
        }
        // Every wall drops its hitcheck once the cooldown is over, whichever wall ended it.
        if (wallHitReLotteryWaitTime <= 0f)
        {
            hitcheck = false;
        }
    }
}
