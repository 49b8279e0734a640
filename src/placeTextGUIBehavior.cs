/*
 * Shows the player's live race position, such as 2nd/4, and briefly flashes a growing, fading copy
 * whenever it changes. Start caches the enemy and player transforms and controllers once, so
 * racers that appear later are not counted. Each LateUpdate ranks the player against every enemy
 * by next waypoint index and breaks ties by distance to that waypoint. While the race is ending or
 * finished, the position comes from GameVars.place instead.
 */
using UnityEngine;

[System.Serializable]
public class placeTextGUIBehavior : MonoBehaviour
{

	private int numEnemies;
	private int place;
	private int curPlace;
	private Transform[] enemyPenguinsTransform;
	private Penguin_enemy_controller_script[] enemyPenguinsControllerScript;
	
	private Transform penguinTransform;
	private int penguinNextwayPoint;
	private Penguin_controller_script_v5 penguinControllerScript;
	
	private int i, enemyNextwayPoint;
	
	private GameObject wayPointObj;

	public GUIText highlightGUIText;
	
	private GameVars gameVarsScript;
	
	private bool highlightIsActive = false;
	private float startTime;
	private float growSpeed = 0.5f;
	private float lifeSpan = 0.5f;
    
    private string placeText;
    
    
	// Use this for initialization
	public virtual void Start () 
	{
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
		numEnemies = enemies.Length;
		enemyPenguinsTransform = new Transform[numEnemies];
		enemyPenguinsControllerScript = new Penguin_enemy_controller_script[numEnemies];
		
		for ( i=0; i< numEnemies; i++)
		{
			enemyPenguinsTransform[i] = enemies[i].transform;
			enemyPenguinsControllerScript[i] = enemies[i].GetComponent<Penguin_enemy_controller_script>();
		}
		
		GameObject player = GameObject.FindWithTag("Player");
		penguinTransform = player.transform;
		penguinControllerScript = player.GetComponent<Penguin_controller_script_v5>();
		
		gameVarsScript = GameObject.FindWithTag("levelControlTag").GetComponent<GameVars>();
		
		highlightIsActive = false;
		highlightGUIText.enabled = false;
		
	}
	
	// Update is called once per frame
	public virtual  void LateUpdate () 
	{
		if(GameVars.gameMode==GameVars.levelIntro || GameVars.gameMode==GameVars.isBeginning)
		{
			guiText.enabled = false;
			highlightGUIText.enabled = false;

		} else 
		{
			guiText.enabled = true;
		}
		
		if(guiText.enabled && GameVars.gameMode !=GameVars.isEndJumping && GameVars.gameMode !=GameVars.isFinished)
		{
			
			// Ranking starts at last place and moves up one for each enemy that is behind: an
			// enemy with a lower next waypoint, or the same one but farther from it. With 3
			// enemies, 2 of them behind gives 4 - 2 = 2nd/4.
			curPlace = numEnemies+1;
			
			penguinNextwayPoint = penguinControllerScript.GetNextwayPoint() ;
			
			for(i=0; i< numEnemies; i++)
			{
				enemyNextwayPoint = enemyPenguinsControllerScript[i].GetNextwayPoint() ;
		
				if(enemyNextwayPoint< penguinNextwayPoint)
				{
					curPlace--;
				}
				else if(enemyNextwayPoint == penguinNextwayPoint)
				{
					// Waypoint objects are found by the name wayPoint plus the index, for example
					// wayPoint5.
					wayPointObj = GameObject.Find("wayPoint" + penguinNextwayPoint ) ;
					
					if(Vector3.Distance(penguinTransform.position, wayPointObj.transform.position) < Vector3.Distance(enemyPenguinsTransform[i].position, wayPointObj.transform.position))
					{
						curPlace--;
					}
				}
				
			}
            
            if(curPlace==1)
                placeText = "1st/"+(numEnemies+1).ToString();
            else if(curPlace==2)
                placeText = "2nd/"+(numEnemies+1).ToString();
            else if(curPlace==3)
                placeText = "3rd/"+(numEnemies+1).ToString();
            else
                placeText = curPlace.ToString()+"th/"+(numEnemies+1).ToString();
			
			// The flash starts only when the place changes; if one is already running, only its
			// text is updated and its timer is not restarted.
			if(curPlace!=place)
			{
				
				highlightGUIText.text =placeText;			
				if (!highlightIsActive)
					ActivateHighlight();
				
			}
			
			
			place = curPlace;

			guiText.text = placeText;
		}
		 
		
		// In these end states the ranked branch above is skipped and the stored GameVars.place is
		// shown.
		if(GameVars.gameMode== GameVars.isEndJumping || GameVars.gameMode== GameVars.isFinished)
		{
			curPlace = GameVars.place;
			
			place = curPlace;
			
			if(curPlace==1)
                placeText ="1st/"+(numEnemies+1).ToString();
            else if(curPlace==2)
                placeText ="2nd/"+(numEnemies+1).ToString();
			else if(curPlace==3)
                placeText ="3rd/"+(numEnemies+1).ToString();
			else
                placeText =curPlace.ToString()+"th/"+(numEnemies+1).ToString();
			
			guiText.text =placeText;
		}

		if (highlightIsActive){
			Vector3 scale = highlightGUIText.transform.localScale;
			scale.x += growSpeed * Time.deltaTime;
			scale.y += growSpeed * Time.deltaTime;
			highlightGUIText.transform.localScale = scale;
			// Alpha falls linearly from 1 to 0 over lifeSpan (0.5 s) while scale grows by
			// growSpeed per second, so the text grows by about 0.25 during one flash.
			float a = Mathf.Lerp(1,0, (Time.time-startTime)/lifeSpan);
			var tc = highlightGUIText.material.color;
			tc.a = a;
			highlightGUIText.material.color = tc; 
			if ((Time.time-startTime) > lifeSpan){
				highlightGUIText.enabled = false;
				highlightIsActive = false;
			}
		}
		
	}
	
	public virtual void ActivateHighlight () 
	{
	
		highlightIsActive = true;
		// Scale is reset to 1 each time so every flash starts at the same size.
		highlightGUIText.transform.localScale = new Vector3(1,1,1);
		startTime = Time.time;
		highlightGUIText.enabled = true;
	}
}
