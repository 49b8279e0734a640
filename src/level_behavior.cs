using UnityEngine;

[System.Serializable]
public class level_behavior: MonoBehaviour {
	
	
	//fadeobj 
	public  GameObject fadeFromWhiteGUIprefab;
	
	public AudioSource atmosphericSound;
	
	public GameObject startGUI;
	public GameObject endGUI;
	
	public GameObject penguin1Prefab;
	public GameObject penguin2Prefab;
	public GameObject penguin3Prefab;
	public GameObject penguin4Prefab;
	
	
	public GameObject penguinRobotPrefab;
	public GameObject elephantSealPrefab;
	
	
	private int score;
	
	int enemiesToCreate = 3;
	
	
	
	GameVars gameVarsScript;
	
	public pauseMenuBehavior pauseMenuBehaviorScript;
	
	
	
	/// <summary>
	/// OpenMenu is called again on regaining focus only when this script called it on losing focus,
	/// and only in normal racing.
	/// </summary>
	public void OnApplicationFocus (bool hasFocus){

		if (!hasFocus){
			if (GameVars.gameMode == GameVars.isNormalRacing)
			{	
				pauseMenuBehaviorScript.OpenMenu();
				
				justLostFocus = true;
			}
		}
		
		
		//restore focus
		else if (justLostFocus){
			if (GameVars.gameMode == GameVars.isNormalRacing){
				pauseMenuBehaviorScript.OpenMenu();
				
				justLostFocus = false;
			}
		}
		
	}
		
	public void OnApplicationPause (bool paused){
		
		//set up pause
		if (paused){
			if (GameVars.gameMode == GameVars.isNormalRacing)
			{
				pauseMenuBehaviorScript.OpenMenu();
				// Same pairing as focus, tracked with a separate flag.
				justGotPaused = true;
				
			}
		}
		
		//restore from pause
		else if (justGotPaused){
			if (GameVars.gameMode == GameVars.isNormalRacing)
			{
				pauseMenuBehaviorScript.OpenMenu();
			
				justGotPaused = false;
			}
		}
		
	}
	
	
	
	bool justLostFocus = false;
	bool justGotPaused = false;
	
	
	
	public void Awake (){
		Object.Instantiate(fadeFromWhiteGUIprefab);
		
		//seed for every that is random
		Random.seed = (int)Time.time;
				
		//get gamevars to get level number info
		gameVarsScript = (GameVars)GameObject.FindWithTag("levelControlTag").GetComponent("GameVars");
		
		
		
		atmosphericSound.Play();
		
		
		//setup pre and post gui
		GameVars.gameMode = GameVars.levelIntro;
		
		
		//setup levelnum variable and playerprefs
		
		GameVars.levelNumber = PlayerPrefs.GetInt("level");
		
		
		//penguins
		GameVars.characterChosen = PlayerPrefs.GetInt("penguin");

		
		
		//get score
		score = PlayerPrefs.GetInt("score");
		GameVars.score = score;
		
		
		
		// The fish count starts from zero on every level.
		GameVars.collectedFish = 0;
		


		
		if (GameVars.characterChosen == 1){
			Object.Instantiate(penguin1Prefab);
		}
		
		else if (GameVars.characterChosen == 2){
			Object.Instantiate(penguin2Prefab);
		}
		else if (GameVars.characterChosen == 3){
			Object.Instantiate(penguin3Prefab);
		}
		else if (GameVars.characterChosen == 4){
			Object.Instantiate(penguin4Prefab);
		}
		else{
			Object.Instantiate(penguin1Prefab);
		}
		
		
		//instantiate as many penguins as defined
		GameObject wayPoint = null;
		GameObject myEnemy = null;
		
		
		Penguin_enemy_controller_script penguinEnemyScript = null;
		
		float skillLevel = 0.0f;
		if (! gameVarsScript.lastLevel)
		{
			for (int i=0; i< enemiesToCreate; i +=1)
			{
				//find initial waypoint
				wayPoint = GameObject.Find("wayPoint0-"+i);
				
				//instatiate penguin where it was found eariler
				myEnemy = (GameObject)Object.Instantiate(penguinRobotPrefab, wayPoint.transform.position, Quaternion.identity );
				penguinEnemyScript = (Penguin_enemy_controller_script)myEnemy.GetComponent("Penguin_enemy_controller_script");
				
				
				//set their waypoint to the initial waypoint
				penguinEnemyScript.SetStartwayPointTransform(wayPoint.transform);
				
				//set enemy skill level
				
				
				//make first one zero difference
				if (i==0)
					skillLevel = 0.0f;
				//bright blue = 1.5
				//dull blue = -1.5
				else if (i == 1)
					skillLevel = 1.5f;
				else if (i == 2)
					skillLevel = -1.5f;
				else{
					skillLevel = Random.Range(-3*i,3*i);
					
				}
					
				//make the two cliff penguins more consistent
				if (gameVarsScript.cliffLevel)
					//penguin 0 will always be top guy
					skillLevel = Random.Range(-1*i,1*i) * 10 / 100.0f;


				penguinEnemyScript.SetSkillLevel(skillLevel);
			}
		}
		
		//if final level spawn seal instead
		else{
			// The final level spawns one seal on the second start waypoint, driven by the same
			// enemy controller.
			wayPoint = GameObject.Find("wayPoint0-1");
			
			//instatiate penguin where it was found eariler
			myEnemy = (GameObject)Object.Instantiate(elephantSealPrefab, wayPoint.transform.position, Quaternion.identity );
			penguinEnemyScript = (Penguin_enemy_controller_script)myEnemy.GetComponent("Penguin_enemy_controller_script");
			//set their waypoint to the initial waypoint
			penguinEnemyScript.SetStartwayPointTransform(wayPoint.transform);
			
			//set enemy skill level to zero
			penguinEnemyScript.SetSkillLevel(0.0f);
		}
		
		
		timeStarted = Time.time;
		
		
	}
	
	
	/// <summary>
	/// Comparing against last frame's mode makes the fade and end GUI fire once, on the frame the
	/// mode changes.
	/// </summary>
	int lastFrameGameMode; 
	
	float timeStarted;
	
	
	public void Update (){
		
		
		//fade to white for beginning
		if (GameVars.gameMode == GameVars.isBeginning && GameVars.levelHasStarted == true &&
			GameVars.gameMode != lastFrameGameMode)
		{
			
			Object.Instantiate(fadeFromWhiteGUIprefab);
		}
		
		
		//start after 4 seconds
		if (GameVars.gameMode == GameVars.levelIntro && Time.time > timeStarted + 4)
		{
			// Activates the countdown 4 s after Awake. It is re-set every frame while the intro
			// mode lasts.
			startGUI.active = true;
		}
		
		
		//set up the finish GUI and change scene
		if (GameVars.gameMode == GameVars.isFinished && GameVars.gameMode != lastFrameGameMode){
			endGUI.active = true;
		}
		
		
		//set up the finish GUI and change scene
		if (gameVarsScript.lastLevel == true && GameVars.gameMode == GameVars.isEndJumping ){
			// On the last level the end GUI appears once the end jump starts, without waiting for
			// the finish.
			endGUI.active = true;
		}
		
		
		//remember game mode
		lastFrameGameMode = GameVars.gameMode;

	}
	
	
	public int GetScore (){
		// Returns this script's copy, which SetScore changes. It does not read GameVars.score.
		return score;
	}
	
	public void SetScore (int amount){
		score = amount;
	}
}
