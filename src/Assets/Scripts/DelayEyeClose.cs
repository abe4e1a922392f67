/*
 * After waitTime seconds, plays the fade-out animations on whichever music faders are assigned. It
 * then enables the EyeClose script with stop cleared, so that script does not destroy itself when
 * its fade finishes.
 */
using UnityEngine;
using System.Collections;

public class DelayEyeClose : MonoBehaviour {

	public EyeClose derp;
	public GameObject musicFader;
	public GameObject musicFader2;
	public float waitTime = 10;
	
	IEnumerator Start () {
	
		yield return new WaitForSeconds (waitTime);
	
		if(musicFader){
			musicFader.animation.Play("AudioOff");
		}
		
		if(musicFader2){
			musicFader2.animation.Play("AudioOff2");
		}
	
		derp.stop = false;
		derp.enabled = true;
	
	}
}
