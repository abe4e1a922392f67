/*
 * Each frame, turns shadow casting and receiving off for this renderer when the player is farther
 * than maxDistance, and back on when the player is within it.
 */
using UnityEngine;

public class KillShadow : MonoBehaviour {

	public GameObject player;
	public float maxDistance = 150;
	
	void Update () {

		float distance = Vector3.Distance(player.transform.position, transform.position);
		print(distance);
		if(distance > maxDistance){
			renderer.receiveShadows = false;
			renderer.castShadows = false;
		}
		else{
			renderer.receiveShadows = true;
			renderer.castShadows = true;
		}
	}
}
