/*
 * After an initial delay of wait seconds, switches all laser children off and on forever, with
 * each phase lasting wait2 seconds. The audio drops to volume 0.1 while the lasers are off.
 */
using UnityEngine;
using System.Collections;

public class BlinkLasers : MonoBehaviour {
	
	public GameObject[] laserChild;
	public int wait;
	public int wait2;
	public AudioSource clip;
	
	IEnumerator Start(){

		// wait and wait2 are ints, so every delay here is a whole number of seconds.
		yield return new WaitForSeconds (wait);
		
		while(true){
		
			for(int i = 0; i <= laserChild.Length - 1; i++){	
				laserChild[i].SetActive(false);
			}
			
			clip.volume = 0.1f;
			
			yield return new WaitForSeconds (wait2);
			
			for(int i = 0; i <= laserChild.Length - 1; i++){	
				laserChild[i].SetActive(true);
			}
			
			clip.volume = 1;
			
			yield return new WaitForSeconds (wait2);
		}
	}
}
