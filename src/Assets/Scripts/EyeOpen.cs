/*
 * Starts a full-screen texture fully opaque and fades it out, optionally after delayTime seconds.
 * Once alpha drops below zero, it destroys the object half a second later.
 */
using UnityEngine;
using System.Collections;

public class EyeOpen : MonoBehaviour {

	public Texture2D face;        // Full-screen graphic //
	private Color tempColor = new Color();
	public bool delay;
	
	public float colorRate = 0.01f;   // Rate at which to slow down darkening //
	public float colorDegen = 0.01f;	 // 0 = TEXTURE VISABLE //  
	private float alpha = 1.0f;
	
	public float delayTime = 2.5f;
	
	IEnumerator Start () {
	
		if(delay){
		
			yield return new WaitForSeconds(delayTime);
		}
	
		while(true){

			// With the default 0.01 per step, 101 steps take alpha from 1 to below 0.
			alpha -= colorDegen;
			yield return new WaitForSeconds(colorRate);
			
			if(alpha < 0){
				break;
			}
		}
	}
	
	void Update () {
	
		if(alpha < 0){
			// Destroy is requested again every frame once alpha is negative, each time with the
			// same half-second delay.
			Destroy(gameObject, 0.5f);
		}
	}

	void OnGUI() {
	
		tempColor = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		
		GUI.color = tempColor;
		GUI.depth = -1000;
		GUI.DrawTexture( new Rect(0,0,Screen.width+1,Screen.height), face, ScaleMode.StretchToFill, true, 0);
	}
}
