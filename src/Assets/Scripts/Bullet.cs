/*
 * Subtracts bulletStrength from the Life component of any object named "_Player" that this object
 * hits or touches as a trigger, and records this object as the killer.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	public int bulletStrength = 1;
	
	void OnCollisionEnter(Collision other){
	
		if(other.transform.name == "_Player"){
		
		other.transform.GetComponent<Life>().lives -= bulletStrength;
		other.transform.GetComponent<Life>().killer = gameObject;
	
		}
	}
	
	void OnTriggerEnter(Collider other){
	
		if(other.transform.name == "_Player"){
		
		other.transform.GetComponent<Life>().lives -= bulletStrength;
		other.transform.GetComponent<Life>().killer = gameObject;
		}
	}
	
	/// <summary>
	/// Runs on every physics step while the player stays inside the trigger. Damage therefore keeps
	/// building for as long as contact lasts, on top of the single hit from OnTriggerEnter.
	/// </summary>
	void OnTriggerStay(Collider other){
	
		if(other.transform.name == "_Player"){
		
		other.transform.GetComponent<Life>().lives -= bulletStrength;
		other.transform.GetComponent<Life>().killer = gameObject;
		}
	}
}
