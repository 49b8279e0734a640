/*
 * Runs the level-start countdown. The first OnGUI call after activation stamps the start time and
 * plays the start sound, then the level, ready, set and go texts appear half a second apart. Each
 * main text scales up from zero over half a second and fades out a quarter second after the next
 * text begins. Each highlight copy appears half a second after its text, grows to twice its size
 * and fades. Start records every text's scale and alpha as targets, hides all texts and
 * deactivates the object, so nothing shows until it is activated again.
 */
using UnityEngine;


[System.Serializable]
public class intro_GUI_Behaviors: MonoBehaviour {
	
	/// <summary>
	/// Zero means the countdown has not begun; the first active OnGUI call replaces it with the
	/// current time.
	/// </summary>
	private float startTime;
	
	
	//unlayered GUI obj
	public AudioSource startSound; 
	public GUIText levelGUI;
	public GUIText levelGUIhighlight;
	public GUIText readyGUI;
	public GUIText readyGUIhighlight;
	public GUIText setGUI;
	public GUIText setGUIhighlight;
	public GUIText goGUI;
	public GUIText goGUIhighlight;
	
	/// <summary>
	/// Full-size scales read in Start; the main texts grow toward them and the highlights grow from
	/// them.
	/// </summary>
	private Vector3 levelGUIscale;
	private Vector3 readyGUIscale;
	private Vector3 setGUIscale;
	private Vector3 goGUIscale;
	
	/// <summary>
	/// Starting alpha of each main text, read from its material; its highlight fades from the same
	/// value.
	/// </summary>
	private float levelGUIAlpha;
	private float readyGUIAlpha;
	private float setGUIAlpha;
	private float goGUIAlpha;
	
	
	
	public void Start (){
		
		// The rest of Start still runs. Start is not called again when the object is reactivated,
		// so this setup holds for the countdown.
		gameObject.active =  false;

		//hide all text at start
		startTime =	0;
		
		levelGUI.enabled =	false;
		levelGUIhighlight.enabled =	false;
		readyGUI.enabled =	false;
		readyGUIhighlight.enabled =	false;
		setGUI.enabled =	false;
		setGUIhighlight.enabled =	false;
		goGUI.enabled =	false;
		goGUIhighlight.enabled =	false;
		
		levelGUIscale = levelGUI.transform.localScale;
		readyGUIscale = readyGUI.transform.localScale;
		setGUIscale = setGUI.transform.localScale;
		goGUIscale = goGUI.transform.localScale;
		
		levelGUIAlpha = levelGUI.material.color.a;
		readyGUIAlpha = readyGUI.material.color.a;
		setGUIAlpha = setGUI.material.color.a;
		goGUIAlpha = goGUI.material.color.a;
		
		
		//give highlights their normal scale at start
		levelGUIhighlight.transform.localScale = levelGUIscale;
		readyGUIhighlight.transform.localScale = readyGUIscale;
		setGUIhighlight.transform.localScale = setGUIscale;
		goGUIhighlight.transform.localScale = goGUIscale;

		levelGUI.text = "Level " + GameVars.levelNumber;
		levelGUIhighlight.text = "Level " + GameVars.levelNumber;
	}
	
	
	
	
	public void OnGUI (){
		
		
		// OnGUI can run several times per frame, but the zero check means the sound starts only
		// once.
		if (gameObject.active){
			
			//start sound at time 0
			if (startTime == 0)
			{
				startTime = Time.time;
				startSound.Play();
			}
				
			
			
			//show texts one after another, half a second apart
			if (startTime + 0 < Time.time) {
				levelGUI.enabled =	true;
			}
			if (startTime + 0.5f < Time.time) {
				levelGUIhighlight.enabled =	true;
			}
			if (startTime + 1 < Time.time) {
				readyGUI.enabled =	true;
			}
			if (startTime + 1.5f < Time.time) {
				readyGUIhighlight.enabled =	true;
			}
			if (startTime + 2 < Time.time) {
				setGUI.enabled =	true;
			}
			if (startTime + 2.5f < Time.time) {
				setGUIhighlight.enabled =	true;
			}
			if (startTime + 3.0f < Time.time) {
				goGUI.enabled =	true;
			}
			if (startTime + 3.5f < Time.time) {
				goGUIhighlight.enabled =	true;
			}
			
			
			
			
			//scale in bang bang
			
			levelGUI.transform.localScale = Vector3.Lerp(Vector3.zero, levelGUIscale, (Time.time - startTime) * 2);
			// The factor (elapsed minus 1) times 2 clamps to zero before 1 s and to full size at
			// 1.5 s, giving half scale at 1.25 s.
			readyGUI.transform.localScale = Vector3.Lerp(Vector3.zero, readyGUIscale, (Time.time - startTime - 1.0f) * 2);
			setGUI.transform.localScale = Vector3.Lerp(Vector3.zero, setGUIscale, (Time.time - startTime - 2.0f) * 2);
			goGUI.transform.localScale = Vector3.Lerp(Vector3.zero, goGUIscale, (Time.time - startTime - 3.0f) * 2);
			
			
			
			
			
			//fade out normal texts
			
			float alphaLevel = Mathf.Lerp(levelGUIAlpha, 0,(Time.time - startTime -1.0f)*4);
			
			Color mColor = levelGUI.material.color;
			mColor.a = alphaLevel;
			levelGUI.material.color = mColor;
			
			
			// Fades over a quarter second from 2 s, so at 2.1 s alpha is 60% of its starting
			// value.
			float alphaReady = Mathf.Lerp(readyGUIAlpha,0,(Time.time - startTime -2.0f)*4);
			Color rColor = readyGUI.material.color;
			rColor.a = alphaReady;
			readyGUI.material.color = rColor;
			
			float alphaSet = Mathf.Lerp(setGUIAlpha,0,(Time.time - startTime -3.0f)*4);
			Color sColor = setGUI.material.color;
			sColor.a = alphaSet;
			setGUI.material.color = sColor;
			
			
			// The go text fades between 4.0 s and 4.25 s, after its highlight has appeared.
			float alphaGo = Mathf.Lerp(goGUIAlpha,0,(Time.time - startTime -4.0f)*4);
			Color gColor = goGUI.material.color;
			gColor.a = alphaGo;
			goGUI.material.color = gColor;

			
			
			
			//scale and fade highlights
			
			levelGUIhighlight.transform.localScale = Vector3.Lerp(levelGUIscale, levelGUIscale * 2, (Time.time - startTime - 0.5f) * 2);
			// The highlight grows from normal to double size between 1.5 s and 2 s.
			readyGUIhighlight.transform.localScale = Vector3.Lerp(readyGUIscale, readyGUIscale * 2, (Time.time - startTime - 1.5f) * 2);
			setGUIhighlight.transform.localScale = Vector3.Lerp(setGUIscale, setGUIscale * 2 , (Time.time - startTime - 2.5f) * 2);
			goGUIhighlight.transform.localScale = Vector3.Lerp(goGUIscale, goGUIscale * 2, (Time.time - startTime - 3.5f) * 2);
			
			
			
			// Each highlight starts its fade as soon as it appears, reaching zero a quarter second
			// later.
			float alphaLevelH = Mathf.Lerp(levelGUIAlpha, 0,(Time.time - startTime -0.5f)*4);
			
			Color mColorH = levelGUIhighlight.material.color;
			mColorH.a = alphaLevelH;
			levelGUIhighlight.material.color = mColorH;
			
			
			float alphaReadyH = Mathf.Lerp(readyGUIAlpha,0,(Time.time - startTime -1.5f)*4);
			Color rColorH = readyGUIhighlight.material.color;
			rColorH.a = alphaReadyH;
			readyGUIhighlight.material.color = rColorH;
			
			float alphaSetH = Mathf.Lerp(setGUIAlpha,0,(Time.time - startTime -2.5f)*4);
			Color sColorH = setGUIhighlight.material.color;
			sColorH.a = alphaSetH;
			setGUIhighlight.material.color = sColorH;
			
			
			float alphaGoH = Mathf.Lerp(goGUIAlpha,0,(Time.time - startTime -3.5f)*4);
			Color gColorH = goGUIhighlight.material.color;
			gColorH.a = alphaGoH;
			goGUIhighlight.material.color = gColorH;
		}
		
	}
}
