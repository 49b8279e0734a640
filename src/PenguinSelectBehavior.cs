/*
 * Drives the penguin-choice panel. It starts hidden. While its object is active, each frame shows
 * the prompt and both penguin buttons and assigns them penguin numbers 1 and 2. LoadLevel hides
 * the panel, shows the white background and loading text, pauses all audio and loads the scene for
 * the stored level.
 */
using UnityEngine;

[System.Serializable]
public class PenguinSelectBehavior : MonoBehaviour
{
	private int levelToLoad = 1;
	public GUIText loadingGUIText;
	public GUIText selectAPenguinText;
	public GameObject penguin1Button;
	public GameObject penguin2Button;
	public GUITexture whiteBackgroundGUI;
	public GUITexture backButton;
	public AudioListener audioListener;
	

	// Use this for initialization
	public virtual void Start () 
	{
		gameObject.SetActiveRecursively(false);	
		
		loadingGUIText.enabled = false;
		whiteBackgroundGUI.enabled = false;

	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		if(gameObject.active)
		{
			selectAPenguinText.enabled = true;
			penguin1Button.active = true;
			penguin2Button.active = true;
			guiPenguinButtonBehavior guiPenguinButtonBehaviorScript;
		
			guiPenguinButtonBehaviorScript = penguin1Button.GetComponent<guiPenguinButtonBehavior>();
			guiPenguinButtonBehaviorScript.SetPenguinToLoad(1);
			
			guiPenguinButtonBehaviorScript = penguin2Button.GetComponent<guiPenguinButtonBehavior>();
			guiPenguinButtonBehaviorScript.SetPenguinToLoad(2);
		}
	}
	
	public virtual void LoadLevel()
	{
		gameObject.SetActiveRecursively(false);
		
		backButton.enabled = false;
		
		whiteBackgroundGUI.enabled = true;
		
		loadingGUIText.enabled = true;
		
		AudioListener.pause = true;
		
		// The scene name is Level_ plus the stored level, so level 2 loads Level_2;
		// StageSelectScreenBehavior.StartSelectingPenguin writes that key.
		Application.LoadLevel("Level_"+PlayerPrefs.GetInt("level"));
		
	}
}
