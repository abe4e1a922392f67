/*
 * Sets image effects and light shadows to match the quality level, level name and web-player
 * status. It also handles global keys: reload and next level in the editor, mute, quality up and
 * down, and restoring the resolution in the web player. Start runs again after each quality change
 * so the settings follow the new level. In "EndCops", it runs a timed ending that fades to black
 * and silence, then loads "TheEnd".
 */
using UnityEngine;
using System.Collections;

public class Keys : MonoBehaviour {

	//for switching resolution
	int scrResH;
	/// <summary>
	/// Read from the current screen resolution in Start, and read again each time a quality change
	/// reruns Start.
	/// </summary>
	int scrResW;

	//stuff for exiting game
	public GameObject eyeClose;
	/// <summary>
	/// Image effects switched by quality and level; ssaoEffect may be left unassigned, which is why
	/// it is null-checked.
	/// </summary>
	public AntialiasingAsPostEffect antiAlias;
	public Bloom theBloom;
	public Vignetting theVig;
	public SunShafts sunShafts;
	public DepthOfField34 depthField;
	public SSAOEffect ssaoEffect;
	
	public GameObject[] shadowLights;
	
	public float vol2 = 1.0f;

	void Start () {
	
		//do quality stuff
		scrResH = Screen.currentResolution.height;
		scrResW = Screen.currentResolution.width;

		// Anti-aliasing, sun shafts, depth of field and SSAO are on only at quality level 2.
		if(QualitySettings.GetQualityLevel() != 2){
			antiAlias.enabled = false;
			sunShafts.enabled = false;
			depthField.enabled = false;
			
			if(ssaoEffect){
				ssaoEffect.enabled = false;
			}
		}
		else{
			antiAlias.enabled = true;
			sunShafts.enabled = true;
			depthField.enabled = true;
			
			if(ssaoEffect){
				ssaoEffect.enabled = true;
			}
		}

		//make sure shadow lights have soft shadows
		if(QualitySettings.GetQualityLevel() == 2){
			// Lights are looked up by the "Light" tag each time, so only tagged lights get their
			// shadows changed.
			shadowLights = GameObject.FindGameObjectsWithTag("Light");
			for(int i = 0; i <= shadowLights.Length - 1; i++){
				shadowLights[i].light.shadows = LightShadows.Soft;
			}
		}

		// This runs after the level-2 block, so in the web player hard shadows win even at level
		// 2.
		if(QualitySettings.GetQualityLevel() == 1 || Application.isWebPlayer){
			shadowLights = GameObject.FindGameObjectsWithTag("Light");
			for(int i = 0; i <= shadowLights.Length - 1; i++){
				shadowLights[i].light.shadows = LightShadows.Hard;
			}
		}
		
		// Level rules come after the quality rules and override them; for example, "Office" turns
		// on depth of field even below level 2.
		if(Application.loadedLevelName == "Office"){
			depthField.enabled = true;
		}
		
		//all web player stuff
		if(Application.isWebPlayer){
		
			// Runs after the quality branch, so these effects stay off in the web player at any
			// quality level.
			antiAlias.enabled = false;
			sunShafts.enabled = false;
			
			if(ssaoEffect){
				ssaoEffect.enabled = false;
			}
		}
		
		if(Application.loadedLevelName == "InsideMansion"){
			sunShafts.enabled = false;
		}
		
		if(Application.loadedLevelName == "End"){
		
			depthField.enabled = false;
			sunShafts.enabled = false;
		}
		
		if(Application.loadedLevelName == "EndCops"){
			StartCoroutine("EndGame");
		}
	}

	void Update () {
	
		//level control for editor use
		if(Input.GetKeyDown(KeyCode.P) && Application.isEditor){
			// In the editor, P reloads the current level; in the web player, the same key restores
			// the resolution instead.
			Application.LoadLevel(Application.loadedLevel);
		} 
		if(Input.GetKeyDown(KeyCode.O) && Application.isEditor){
		
			Application.LoadLevel(Application.loadedLevel + 1);
		}
		
		//mute game
		if(Input.GetKeyDown(KeyCode.M)){
			
			// Mute switches between 0 and vol2, so unmuting sets the volume to vol2 rather than to
			// whatever it was before.
			if(AudioListener.volume > 0){
				AudioListener.volume = 0;
			}
			else{
				AudioListener.volume = vol2;
			}
		}
		
		//quality level
		if(Input.GetKeyDown(KeyCode.F2)){
		
			// The true argument also applies expensive changes such as anti-aliasing, and Start
			// then brings effects and shadows in line.
			QualitySettings.IncreaseLevel(true);
			Start();
		}
		
		if(Input.GetKeyDown(KeyCode.F1)){
		
			QualitySettings.DecreaseLevel(true);
			Start();
		}
		
		//change res for web
		if(Input.GetKeyDown(KeyCode.P) && Application.isWebPlayer){
		
			Screen.SetResolution(scrResW, scrResH, true);
		}
	}
	
	IEnumerator EndGame(){
	
		yield return new WaitForSeconds(10);

		// Clearing stop keeps the EyeClose fade on screen instead of letting it destroy itself.
		GameObject tempEye = Instantiate(eyeClose) as GameObject;
		
		tempEye.GetComponent<EyeClose>().stop = false;
		
		while(true){
		
			// Lowers the master volume by 0.01 every 0.02 seconds, at most once per frame;
			// starting from 1, that is 100 steps and at least 2 seconds.
			AudioListener.volume -= .01f;
			yield return new WaitForSeconds(.02f);
		
			if(AudioListener.volume <= 0){
				break;
			}
		}
		
		yield return new WaitForSeconds(1.5f);
		
		Application.LoadLevel("TheEnd");
	}
	
	/// <summary>
	/// Does the same fade to black and silence, but with no initial wait, and quits the application
	/// instead of loading a level.
	/// </summary>
	IEnumerator EndGame2(){

		GameObject tempEye = Instantiate(eyeClose) as GameObject;
		
		tempEye.GetComponent<EyeClose>().stop = false;
		
		while(true){
		
			AudioListener.volume -= .01f;
			yield return new WaitForSeconds(.02f);
		
			if(AudioListener.volume <= 0){
				break;
			}
		}
		
		yield return new WaitForSeconds(1.5f);
		
		Application.Quit();
	}
	
	
}
