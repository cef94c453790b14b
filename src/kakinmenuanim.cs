/*
 * Plays the kakinmenu clip once when the object starts.
 */
using UnityEngine;

public class kakinmenuanim : MonoBehaviour 
{
	void Start () 
	{
		animation.Play("kakinmenu");
	}
}
