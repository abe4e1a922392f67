/*
 * When the first pad reports ready, opens the gate once. It removes the gate's collider, plays the
 * sphere animation and sound, then after 2.2 seconds adds a new MeshCollider and disables this
 * script.
 */
using UnityEngine;
using System.Collections;

public class Gate : MonoBehaviour {

	public PadButton[] pads;
	
	/// <summary>
	/// Stops Update from starting OpenGate again during the 2.2 seconds before the script disables
	/// itself.
	/// </summary>
	bool busy;
	
	public Animation gateSphere;
	public GameObject theGate;
	
	void Update () {
	
	//for two pads, make "&&" be 0 and 1
		
		if(pads[0].isReady && !busy){
		
			busy = true;
			StartCoroutine("OpenGate");
		}
	}
	
	IEnumerator OpenGate(){
	
		Destroy(theGate.collider);
		
		gateSphere.Play();
		
		if(!audio.isPlaying){
			audio.Play();
		}
		
		yield return new WaitForSeconds (2.2f);
		
		theGate.AddComponent<MeshCollider>();
		
		enabled = false;
	}
}
