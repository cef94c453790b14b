using UnityEngine;

public class AnimHitAction : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	/// <summary>
	/// Called by name from outside, as messages or animation events.
	/// </summary>
	void enemyHP70() {
		animation.Play("HitPosition1");
    }

	void enemyHP30() {
		animation.Play("HitPosition2");
    }
	void enemyHP0() {
		animation.Play("HitPosition3");
    }
	
	void escapeMenu() {
		animation.Play("EscapeMenu");
    }
}
