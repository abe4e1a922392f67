/*
 * Untags the robot, plays its intro animation, and after two seconds hands movement to the
 * NavMeshAgent heading for theDestination. Two seconds later, Update starts turning it toward the
 * agent's next position and picks a new random destination whenever it nearly stops.
 */
using UnityEngine;
using System.Collections;

public class CleanRobot : MonoBehaviour {

	public NavMeshAgent navAgent;
	public Vector3 theDestination;
	
	/// <summary>
	/// Holds Update off until the agent has had time to speed up; otherwise the low starting
	/// velocity would trigger a new path at once.
	/// </summary>
	bool wait = true;

	IEnumerator Start () {

		transform.tag = "Untagged";

		//turn on lights if audio not playing
		if(!audio.isPlaying){
			GetComponentInChildren<Light>().enabled = true;
		}
		
		animation.Play();
		
		yield return new WaitForSeconds (2);
		
		navAgent.enabled = true;
		animation.enabled = false;

		navAgent.destination = theDestination;
		
		yield return new WaitForSeconds (2);
		wait = false;
	}
	
	void Update () {
		
		if(wait){
			return;
		}
		
		transform.LookAt(navAgent.nextPosition);
		
		//check navigation for "macro" AI
		if (navAgent.velocity.sqrMagnitude < 0.2f){
			StartCoroutine("ChangePath");
		}
	}
	
	void ChangePath(){
	
		// Integer Random.Range excludes the upper bound, so x falls in 13–27 and z in -25–30.
		theDestination.x = Random.Range(13,28);
		theDestination.z = Random.Range(-25,31);
		theDestination.y = 0.5f;
		
		navAgent.destination = theDestination;
	}
	
}
