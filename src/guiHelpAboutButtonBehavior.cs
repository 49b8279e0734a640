/*
 * Watches this GUI texture for a finished touch or a left-mouse release and, 0.2 seconds later,
 * asks the instructions screen to show its menu.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class guiHelpAboutButtonBehavior : MonoBehaviour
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
                        StartCoroutine_Auto(DoButtonFunction());
                    }
                }
            }
            if (Input.GetMouseButtonUp(0) && guiTexture.HitTest(Input.mousePosition))
            {
                StartCoroutine_Auto(DoButtonFunction());
            }
        }
    }

    public virtual IEnumerator DoButtonFunction()
    {
        // The time is stored before the wait, so a second call from the touch loop or the mouse
        // check in the same frame, or any press during the delay, is dropped.
        if (Time.time - lastTimeofButtonPress > 0.2f)
        {
            lastTimeofButtonPress = Time.time;
            Input.ResetInputAxes();
            yield return new WaitForSeconds(0.2f);
            guiInstructionsScreenBehaviorScript.ShowMenu();
        }
    }
}
