/*
 * Switches the light off delay seconds after anything turns it on; busy keeps only one timer
 * running at a time.
 */
using UnityEngine;
using System.Collections;

public class GunLight : MonoBehaviour {

	
	bool busy;
	public float delay = 0.05f;

	void Start () {
	
	}

	void Update () {
	
		if(light.enabled && !busy){
			StartCoroutine("LightOff");
		}
	}
	
	IEnumerator LightOff(){
	
		busy = true;
		
		yield return new WaitForSeconds (delay);
		
		light.enabled = false;
		
		busy = false;
	}
}
