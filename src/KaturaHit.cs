/*
 * Detects the hook catching this character. On a trigger from a Fishfook-tagged collider, while
 * the hook is rising and not above the top of the mine sprite, it freezes the camera, turns off
 * the hook's collider, plays HitScale, and passes the character number on through
 * MainAction.hitCharaNo and the static isHit flag. hitcheck lets each instance fire only once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KaturaHit : MonoBehaviour
{

	static public bool isHit = false;

	
	public GameObject target; // アニメ対象オブジェクト
	public GameObject mine; // アニメ対象オブジェクト
	public string message;
	public bool hitcheck = false;
	IEnumerator OnTriggerEnter (Collider collider)
	{
		
		
		
		if (collider.tag == "Fishfook" && !hitcheck) {	// 相手のTagで当たり判定
			// The top edge is mine's y plus its texture height in pixels times its vertical scale.
			if(mine.transform.position.y + mine.GetComponent<SpriteRenderer>().sprite.texture.height * mine.transform.localScale.y >= GameObject.FindWithTag("Fishfook").transform.position.y
          && FishFookMove.GetIsUP())
			{
				hitcheck = true;
				
				//カメラを止める
				CameraWork.cameraWorkBool = false;
				
				//フィッシュフックの当たり判定を消す
				GameObject obj = GameObject.FindWithTag("Fishfook");
				obj.GetComponent<BoxCollider>().enabled = false;
				
				target.animation.Play ("HitScale");

				yield return new WaitForSeconds (0.0f); // 待機
				// message must hold an integer; MainAction reads it as the caught character's ID.
				MainAction.hitCharaNo = int.Parse(message);
				isHit = true;
			}
		}
	}

	private List<CharaData> GetSelectCharaList(){
		List<CharaData> _list = null;
		// A Null or unknown frame gives null.
		switch (GlobalData.selectLotteryFrame) {
			case Enums.LotteryFrame.Null:
				_list = null;
				break;
			case Enums.LotteryFrame.LotteryFrame1:
				_list = GlobalData.selectStageCharacters1;
				break;
			case Enums.LotteryFrame.LotteryFrame2:
				_list = GlobalData.selectStageCharacters2;
				break;
			case Enums.LotteryFrame.LotteryFrame3:
				_list = GlobalData.selectStageCharacters3;
				break;
			case Enums.LotteryFrame.LotteryFrame4:
				_list = GlobalData.selectStageCharacters4;
				break;
			default:
				_list = null;
				break;
		}
		
		return _list;
	}

}
