/*
 * Activates theObject once, after delayTime seconds.
 */
using UnityEngine;
using System.Collections;

public class DelayStart : MonoBehaviour {

	public GameObject theObject;
	public float delayTime = 1;
	
	IEnumerator Start () {
	
		yield return new WaitForSeconds (delayTime);
		
		theObject.SetActive(true);
	}
}
