/*
 * Flickers a TextMesh between empty and theText every waitTime seconds, starting on the empty
 * phase and without sound. The TextMesh is looked up once at the start.
 */
using UnityEngine;
using System.Collections;

public class FlickerTextM : MonoBehaviour {

	public string theText;
	public float waitTime;
	
	TextMesh tmesh;
	
	IEnumerator Start () {
	
		tmesh = GetComponent<TextMesh>();
	
		while(true){
		
			tmesh.text = "";
			yield return new WaitForSeconds(waitTime);
			tmesh.text = theText;
			yield return new WaitForSeconds(waitTime);
		}
	}
}
