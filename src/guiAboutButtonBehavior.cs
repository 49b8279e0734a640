/*
 * Polls each frame for a finished touch or a left-mouse release inside this enabled GUI texture,
 * then asks the instructions screen to show its about page.
 */
using System;
using UnityEngine;

[Serializable]
public class guiAboutButtonBehavior : MonoBehaviour
{
	public guiInstructionsScreenBehavior guiInstructionsScreenBehaviorScript;

	private float lastTimeofButtonPress;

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
		// Both the touch loop and the mouse check can call this in one frame; the 0.2 second gate
		// lets only the first one through.
		if (Time.time - lastTimeofButtonPress > 0.2f)
		{
			lastTimeofButtonPress = Time.time;
			Input.ResetInputAxes();
			guiInstructionsScreenBehaviorScript.ShowAbout();
		}
	}
}
