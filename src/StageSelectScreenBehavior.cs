/*
 * Runs the stage-select screen. Start parks the level buttons at the hidden y of 3 and hides the
 * texts. StartSelectingLevels slides the buttons down, shows the saved score and unlocks levels in
 * order by their stored finishing places. StartSelectingPenguin stores the chosen level and shows
 * the penguin panel. The y of 3 is shared by HideLevelSelects and the slide in Update.
 */
using UnityEngine;

[System.Serializable]
public class StageSelectScreenBehavior : MonoBehaviour
{
	public GUIText scoreGUIText;
	public GUIText messageGUIText;
	public GUIText selectALevelGUIText;
	
	public GameObject selectAPenguinGUIs;
	public GUITexture backButton;
	public GUITexture nextButton;
	public GameObject  fadeFromWhiteGUIPrefab;
	
	private int numberOfLevels=3;
	
	
	private int score;
	private float startTime;
	private float endYPosition;
	
	private int i;
	
	private bool showLevelButtons;
	
	public static bool advanceSlide;

	// Use this for initialization
	public virtual void Start () 
	{
		startTime = 0;
		
		endYPosition = transform.position.y;
		
		HideLevelSelects();
	
		scoreGUIText.enabled = false;
		messageGUIText.enabled = false;
		selectALevelGUIText.enabled = false;
		
		nextButton.enabled = false;
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		
		if(showLevelButtons)
		{
			Vector3 position = transform.position;
			// Lerp clamps t to 0..1, so with t as elapsed time times 2 the slide from y 3 to the
			// resting y takes half a second; 0.25 s after StartSelectingLevels the buttons are
			// halfway.
			position.y = Mathf.Lerp(3, endYPosition, (Time.time-startTime) *2);
			transform.position = position;
		}

	}
	
	public virtual  void StartSlideShow()
	{
		backButton.enabled = false;
		
		HideLevelSelects();
		
		nextButton.enabled = true;	
	}
	
	public virtual void HideLevelSelects()
	{
		Vector3 position = transform.position;
		position.y = 3;
		transform.position = position;
		showLevelButtons = false;
	}
	
	public virtual  void StartSelectingLevels()
	{
		showLevelButtons = true;
		startTime = Time.time;
		
		score = PlayerPrefs.GetInt("score");
		
		scoreGUIText.text = "Score: "+score;
		messageGUIText.text=string.Empty;
		
		scoreGUIText.enabled = true;
		messageGUIText.enabled = true;
		selectALevelGUIText.enabled = true;
		
		GameObject guiButton = null;
		levelButtonBehavior levelButtonBehaviorScript;
		GameObject placeGUIText;
		GUIText placeGUITextComponent;
		
		int place=0;
		
		guiButton = GameObject.Find("guiTexture__Level_1_Button");
		levelButtonBehaviorScript = guiButton.GetComponent<levelButtonBehavior>();
		levelButtonBehaviorScript.SetLevelToLoad(1);
		levelButtonBehaviorScript.EnableButton();
		// Level i unlocks only if level i-1 was finished 1st or 2nd: the place must be above 0,
		// which is what PlayerPrefs returns for a missing key, and below numberOfLevels, 3.
		for(i=2; i<=numberOfLevels; i++)
		{
			guiButton = GameObject.Find("guiTexture__Level_"+i+"_Button");
			if(guiButton)
			{
				place = PlayerPrefs.GetInt("level_"+(i-1)+"_place");
				if(place< numberOfLevels && place>0)
				{

					levelButtonBehaviorScript = guiButton.GetComponent<levelButtonBehavior>();
					levelButtonBehaviorScript.SetLevelToLoad(i);
					levelButtonBehaviorScript.EnableButton();
					
					if (i==numberOfLevels)
						messageGUIText.text=" ";
				}
				else
				{
					messageGUIText.text ="Get 2nd or better to unlock next level";
					// Setting i past numberOfLevels ends the loop, so no later level is checked
					// once one stays locked.
					i=numberOfLevels+10;
				}
			}
		}
		
		for(i=1; i<=numberOfLevels; i++)
		{
			placeGUIText = GameObject.Find("guiText__level_"+i+"_place");
			placeGUITextComponent = placeGUIText.GetComponent<GUIText>();
			
			place = PlayerPrefs.GetInt("level_"+i+"_place");
			
			if(place >0)
			{
				placeGUITextComponent.enabled = true;
				
				if(place==1)
					placeGUITextComponent.text = "1st";
				else if (place==2)
					placeGUITextComponent.text = "2nd";
				else if (place==3)
					placeGUITextComponent.text = "3rd";
				else
					placeGUITextComponent.text = place+"th";
			}
			else
				placeGUITextComponent.enabled = false;
			
		}
	}
	
	
	public virtual void StartSelectingPenguin(int level)
	{
		nextButton.enabled = false;
		backButton.enabled=true;
		// Stored so PenguinSelectBehavior.LoadLevel can build the scene name from it.
		PlayerPrefs.SetInt("level", level);
		selectAPenguinGUIs.SetActiveRecursively(true);
		
		HideLevelSelects();
		
	}
}
