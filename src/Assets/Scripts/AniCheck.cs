/*
 * Plays the object's animation while the linked MoveMan has a nonzero speed and stops it
 * otherwise. Once a "Respawn"-tagged object starts moving, it stops facing the camera, resets its
 * rotation and disables this script.
 */
using UnityEngine;

public class AniCheck : MonoBehaviour {

	public MoveMan manMover;
	
	void Update () {
		
		if(animation){
		
			if(manMover.speed != 0){
				animation.Play();
			}
			else{
				animation.Stop();
			}
		}

		//check if cop    //check if walking
		if(manMover.speed != 0  && transform.tag == "Respawn"){
		
			GetComponent<LookAtCameraYonly>().enabled = false;
			transform.rotation = Quaternion.identity;
			enabled = false;
		}
	}
}
