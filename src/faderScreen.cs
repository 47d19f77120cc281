/*
 * Runs a race scene's intro with a full-screen GUITexture fader. Awake gathers the opponents' AI
 * scripts and schedules the first fade. Update reads the shared flags startToFade, sceneStarting
 * and once to fade in, fade out or start the race. StartScene times the demo camera animation
 * between those fades. skipDemo jumps to the race and stops Update through the static skip flag.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class faderScreen : MonoBehaviour {
	
	public float fadeSpeed = 1.5f;
	public Transform player;
	
	private bool sceneStarting = true;
	public cameraAnimate cam;
	private bool startToFade;

	public int counter;

	public GameObject MainCamera;
	public GameObject[] OpponentCars;
	public GameObject[] OpponentCars2;

	public GameObject gui;
	
	public AI_Script[] AIScript;
	public AI_Script1[] AIScript1;
	public GameObject pickups;
	public GameObject skipbtn;
	public GameObject AnimationCam;
	
	private bool once = false;
	public static bool skip;
	
	
	
	public void Awake(){
		skip = false;

		Time.timeScale = 1;
		// AIScript needs a slot for every car in OpponentCars, so it must be at least as long.
		for(int i=0;i<OpponentCars.Length;i++)
			AIScript[i]=OpponentCars[i].GetComponent(typeof(AI_Script)) as AI_Script;
		
		for(int i=0;i<OpponentCars2.Length;i++)
			AIScript1[i]=OpponentCars2[i].GetComponent(typeof(AI_Script1)) as AI_Script1;
		
		startToFade = false;
		// Stretches the fader over the whole screen in pixels.
		guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		// startFading is invoked by name five seconds after load, which begins the first fade-in.
		if(!skip)
		Invoke("startFading", 5.0f);

		skip = false;
		
	}
	public void startFading(){
		
		startToFade = true;
	}
	
	void Update () {
	
		if(skip) return;
		
		if(startToFade){
			if(sceneStarting){

				// A new coroutine starts every frame until one sees alpha of at least 0.85 and
				// clears sceneStarting.
				StartCoroutine(StartScene());
			}
		}
		else{


			fadeOut();
			if(once)
				activateGame();
		}
	}
	public void FadeIn(){
		// Each call moves the colour a fadeSpeed*deltaTime share of the remaining way; at 1.5 and
		// 0.02 s that is 3 percent.
		guiTexture.color = Color.Lerp(guiTexture.color, Color.black, fadeSpeed * Time.deltaTime);
	}
	public void fadeOut(){
		guiTexture.color = Color.Lerp(guiTexture.color, Color.clear, fadeSpeed *  Time.deltaTime);
	}

	public IEnumerator StartScene(){
		guiTexture.enabled = true;
		FadeIn();
		if (guiTexture.color.a >= 0.85f){
			fadeSpeed = 1.75f;
			sceneStarting = false;
				yield return new WaitForSeconds(1.0f);
				startToFade = false;
			
			if(Application.loadedLevelName == "Track1")
			{
				AnimationCam.animation.Play("DemoCamAnim2", PlayMode.StopAll);
			}
			else if(Application.loadedLevelName == "Track2")
			{
				AnimationCam.animation.Play("track2DemoCam2", PlayMode.StopAll);
			}
			else if(Application.loadedLevelName == "Track3")
			{
				AnimationCam.animation.Play("track3DemoCam2", PlayMode.StopAll);
			}
			
			if(!Application.loadedLevelName.Equals("Track3")){
				yield return new WaitForSeconds(4.0f);
			}else{
				yield return new WaitForSeconds(4.5f);
			}
			startToFade = true;
			 
				sceneStarting = false;
				FadeIn();
				// That is 1.5 seconds before the game starts.
				yield return new WaitForSeconds(2-0.5f);
				
								
				startToFade = false;
				once = true;
		}

	}
	
	/// <summary>
	/// Switches from the intro to the race; Update calls it every frame once the intro has ended.
	/// </summary>
	public void activateGame(){
		MainCamera.SetActive(true);
		AnimationCam.SetActive(false);
		gui.SetActive(true);
		pickups.SetActive(true);
		skipbtn.SetActive(false);
		// Before Awake has run, nothing is gathered yet.
		foreach(AI_Script ai in AIScript)
			if(ai != null)
				ai.enabled = true;
		foreach(AI_Script1 ai in AIScript1)
			if(ai != null)
				ai.enabled = true;
	}
	
	public void skipDemo(){
		skip = true;
		activateGame();
		CarControl.skip = true;
		skipbtn.SetActive(false);
	}
}
