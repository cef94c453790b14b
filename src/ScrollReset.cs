/*
 * PushButton sets this object's UIDraggablePanel drag amount back to zero.
 */
using UnityEngine;

public class ScrollReset : MonoBehaviour {
	
	UIDraggablePanel sv;
	
	void Start() 
	{
	    sv = GetComponent<UIDraggablePanel>();
	}
	
	void PushButton() 
	{
	    sv.SetDragAmount(0.0f, 0.0f, false);
	}
}
