/*
 * Alternates the GUIText between theText and empty every waitTime seconds, playing the audio each
 * time the text appears.
 */
using UnityEngine;
using System.Collections;

public class FlickerText : MonoBehaviour {

	public string theText;
	public float waitTime;
	
	IEnumerator Start () {
	
		while(true){
		
			guiText.text = theText;
			audio.Play();
			yield return new WaitForSeconds(waitTime);
			guiText.text = "";
			yield return new WaitForSeconds(waitTime);
		}
	}
}
