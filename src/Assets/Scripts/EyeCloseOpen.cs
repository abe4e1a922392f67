/*
 * Fades a full-screen texture in until opaque and sets halfway at the moment the screen is fully
 * covered. It holds for delayTime seconds, then fades back out. At the end it destroys the object
 * if stop is set.
 */
using UnityEngine;
using System.Collections;

public class EyeCloseOpen : MonoBehaviour {

	public Texture2D face;        // Full-screen graphic //
	private float alpha = 0.0f;
	private Color tempColor = new Color();
	public bool halfway;
	
	private float colorRate = 0.01f;   // Rate at which to slow down darkening //
	public bool stop = true;      // Stops removal of graphic //
	public float colorDegen = 0.01f;	 // 0 = TEXTURE VISABLE //  
	
	/// <summary>
	/// delay is private and set to true, so the hold always happens.
	/// </summary>
	private bool delay = true;
	public float delayTime = 0.5f;
	
	IEnumerator Start () {
	
		while(true){

			alpha += colorDegen;
			yield return new WaitForSeconds(colorRate);
			
			if(alpha > 1f){
				break;
			}
		}
		
		halfway = true;
		
		if(delay){
			yield return new WaitForSeconds(delayTime);
		}
		
		while(true){
		
			// The fade-out reuses colorDegen and colorRate, so fading in and out take the same
			// number of steps.
			alpha -= colorDegen;
			yield return new WaitForSeconds(colorRate);
			
			if(alpha < 0){
				break;
			}
		}
		
		if(stop){
			Destroy(gameObject);
		}
	}

	void OnGUI() {
	
		tempColor = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		
		GUI.color = tempColor;
		GUI.depth = -1000;
		GUI.DrawTexture( new Rect(0,0,Screen.width+1,Screen.height), face, ScaleMode.StretchToFill, true, 0);
	
	}
}
