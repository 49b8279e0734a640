/*
 * Turns a finished touch or a left-mouse release on this GUI texture into a back step: after a 0.2
 * second wait it hides the white background and calls GoBackOneScreen on the title screen.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class guiBackButtonBehavior : MonoBehaviour
{
    public GameObject levelControlObj;

    public GUITexture whiteBackgroundGUI;

    public Title_Screen_Behavior titleScreenBehavior;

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
        // The press time is stored before the wait, so presses during the wait, or within 0.2
        // seconds, end the coroutine without acting.
        if (Time.time - lastTimeofButtonPress > 0.2f)
        {
            lastTimeofButtonPress = Time.time;
            Input.ResetInputAxes();
            yield return new WaitForSeconds(0.2f);
            whiteBackgroundGUI.enabled = false;
            titleScreenBehavior.GoBackOneScreen();
        }
    }
}
