/*
 * Plays a timed closing scene. On start it spawns a fade-from-white prefab, hides the loading text
 * and white overlay, and gives each character a random first squawk time. Each frame it drifts the
 * seal iceberg and makes characters squawk when their timers pass. It also fades the two dialogue
 * bubbles in at fixed delays, and in the last second fades toward white and turns the volume down
 * before loading the title screen. Losing focus or pausing freezes the time scale and audio until
 * the app returns.
 */
using UnityEngine;

[System.Serializable]
public class end_level_controls: MonoBehaviour {
	
	public  GameObject fadeFromWhiteGUIprefab;
	
	public GUITexture whiteBackground;
	
	public GameObject[] characters;
	public AudioClip[] characterSquawkSounds;
	/// <summary>
	/// Matched by index to characters, and characterSquawkSounds is indexed the same way, so it
	/// needs an entry for every character.
	/// </summary>
	private float[] squawktimes;
	
	/// <summary>
	/// Seconds after scene start when each bubble begins to fade in; the fade then takes one
	/// second.
	/// </summary>
	private float penguinBubbletime = 7f;
	private float sealBubbletime = 5f;
	private float bubbleLength = 5f;
	
	public  GameObject sealIceberg;
	
	
	public  GameObject elephantSealDialogueBubble;
	public  GameObject penguinsDialogueBubble;
	
	public GUIText loadingGUIText;
	
	private float startTime;
	private float lengthOfScene = 20.0f;
	
	/// <summary>
	/// Moves the iceberg half a unit per second on both x and z.
	/// </summary>
	Vector3 icebergSpeed = new Vector3(-1.0f/2, 0, -1.0f/2);
	
	
	int i;
	
	public AudioListener audioListener;
	
	
	public void OnApplicationFocus (bool hasFocus){
		if (!hasFocus){
			Time.timeScale = 0.0f;
			AudioListener.pause = true;
		}
		
		else
		{
			Time.timeScale = 1.0f;
			AudioListener.pause = false;
		}
		
	}
		
	public void OnApplicationPause (bool paused){
		if (paused){
			Time.timeScale = 0.0f;
			AudioListener.pause = true;
		}
		
		else
		{
			Time.timeScale = 1.0f;
			AudioListener.pause = false;
		}
		
	}
	
	
	
	public void Start (){
		
		//show GUI
		Object.Instantiate(fadeFromWhiteGUIprefab);
		
		
		//hide loading
		loadingGUIText.enabled = false;
		
		
		//hide white
		whiteBackground.enabled = false;
		startTime = Time.time;
		
		
		//set up random squawk times and play idle animations
		squawktimes = new float[characters.Length];
		for (i=0 ; i<characters.Length; i += 1){
			// The int overload of Random.Range returns 0 to 49, so the first squawk comes within 0
			// to 4.9 seconds.
			squawktimes[i] = Time.time + Random.Range(0,50)*0.1f;
			characters[i].animation.Play("idle1");
		}
	}
	
	
	
	public void Update (){
		//move iceberg
		sealIceberg.transform.position += icebergSpeed * Time.deltaTime;
		
		//do squawking
		for (i=0 ; i<characters.Length; i += 1){
			if (Time.time > squawktimes[i]){
				characters[i].animation.CrossFade("squawk");
				audio.PlayOneShot(characterSquawkSounds[i]);
			   
				// Later squawks repeat every 2.0 to 4.9 seconds.
				squawktimes[i] = Time.time + Random.Range(20,50)*0.1f;
			}
			// Three quarters of the way through the squawk clip, the character blends back to
			// idle.
			if (characters[i].animation.IsPlaying("squawk") && characters[i].animation["squawk"].normalizedTime > 0.75f)
				characters[i].animation.CrossFade("idle1");
		}
		
		
		
		
		// Mathf.Lerp clamps t to 0..1, so alpha stays 0 until 5 s, reaches 1 at 6 s, and is 0.5 at
		// 5.5 s.
		float sealAlpha = Mathf.Lerp(0,1,Time.time - startTime - sealBubbletime);
		
		Color eleColor = elephantSealDialogueBubble.renderer.material.color;
		
		eleColor.a = sealAlpha;
		elephantSealDialogueBubble.renderer.material.color = eleColor;
		
		
		//fades penguins dialogue bubble
		float penguinAlpha = Mathf.Lerp(0,1,Time.time - startTime - penguinBubbletime);
		Color penColor = penguinsDialogueBubble.renderer.material.color;
		
		penColor.a = penguinAlpha;
		penguinsDialogueBubble.renderer.material.color = penColor;
		
		
		
		//fade to white
		if (Time.time > startTime + lengthOfScene - 1.0f) {
			whiteBackground.enabled = true;
			// Between 19 s and 20 s the overlay alpha rises from 0 to 0.5 while the volume falls
			// from 1 to 0.
			float alpha = Mathf.Lerp(0,0.5f,Time.time - startTime - lengthOfScene+1);

			Color tempColor = whiteBackground.color;
			tempColor.a = alpha;
			whiteBackground.color = tempColor;

			audio.volume = Mathf.Lerp(1,0,Time.time - startTime - lengthOfScene+1);
			
		}
		
		
		//change to next scene
		if (Time.time > startTime + lengthOfScene) {
			whiteBackground.enabled = true;
			loadingGUIText.enabled = true;
			AudioListener.pause = true;
			
			Application.LoadLevel("Title_Screen");
		}
		
	
	}
}
