/*
 * Fades a full-screen texture from clear to opaque and draws it above other GUI. When fully
 * opaque, it destroys itself if stop is set. Otherwise, if wantToLoad is set and the current level
 * is currentLevel, it loads levelToLoad. With finishGame, it also adds the "TheEnd" scene and
 * disables itself a second later.
 */
using UnityEngine;
using System.Collections;

public class EyeClose : MonoBehaviour {

	public Texture2D face;        // Full-screen graphic //
	private float alpha = 0.0f;
	private Color tempColor = new Color();
	public bool stop = true;      // Stops removal of graphic //
	public float colorRate = 0.01f;   // Rate at which to slow down darkening //
	public float colorDegen = 0.01f;	 // 0 = TEXTURE VISABLE //  
	
	public string currentLevel;
	public string levelToLoad;
	
	public bool wantToLoad;
	public bool finishGame;
	
	IEnumerator Start () {
	
		while(true){

			// Alpha rises by colorDegen per step, at most one step per frame; at 0.01 per step, it
			// takes 101 steps to pass 1.
			alpha += colorDegen;
			yield return new WaitForSeconds(colorRate);
			
			if(alpha > 1f){
				break;
			}
		}
		
		if(finishGame){
		
			Application.LoadLevelAdditive("TheEnd");
			yield return new WaitForSeconds(1);
			enabled = false;
		}

	}
	
	void Update () {
	
		if(alpha > 1 && stop){
			Destroy(gameObject);
		}
		
		// Because of the level-name check, the load only fires while the scene named currentLevel
		// is the one loaded.
		if(alpha > 1 && !stop && wantToLoad && Application.loadedLevelName == currentLevel){
		
			Application.LoadLevel(levelToLoad);
		}
	}

	void OnGUI() {
	
		tempColor = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		
		GUI.color = tempColor;
		// Lower GUI depth draws on top, so -1000 keeps this texture over other OnGUI layers.
		GUI.depth = -1000;
		GUI.DrawTexture( new Rect(0,0,Screen.width+1,Screen.height), face, ScaleMode.StretchToFill, true, 0);
	
	}
}
