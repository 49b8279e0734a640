/*
 * Turns a finished touch or a left-mouse release on this GUI texture into a move to level select,
 * looking up Title_Screen_Behavior on levelControlObj on each press and calling
 * StartSelectingLevel.
 */
using System;
using UnityEngine;

[Serializable]
public class guiContinueButtonBehavior : MonoBehaviour
{
	public GameObject levelControlObj;

	private Title_Screen_Behavior titleScreenBehavior;

	public void Update()
	{
		if (guiTexture.enabled)
		{
			if (Input.touchCount > 0)
			{
				for (int i = 0; i < Input.touchCount; i++)
				{
					Touch touch = Input.GetTouch(i);
					if (touch.phase == TouchPhase.Ended && guiTexture.HitTest(touch.position))
					{
						DoButtonFunction();
					}
				}
			}
			if (Input.GetMouseButtonUp(0) && guiTexture.HitTest(Input.mousePosition))
			{
				DoButtonFunction();
			}
		}
	}

	public virtual void DoButtonFunction()
	{
		Input.ResetInputAxes();
		titleScreenBehavior = (Title_Screen_Behavior)levelControlObj.GetComponent("Title_Screen_Behavior");
		titleScreenBehavior.StartSelectingLevel();
	}
}
