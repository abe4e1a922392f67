/*
 * Plays a random clip from randAudio on any collision, but only after one second of real time has
 * passed since startup.
 */
using UnityEngine;

public class HitSound : MonoBehaviour {

	//play random clip when hit
	public AudioClip[] randAudio;
	public int maxLength;
	
	void OnCollisionEnter (){
	
		if(Time.realtimeSinceStartup > 1.0f){

			// The index runs from 0 to maxLength-1, so maxLength must not be larger than the array
			// length.
			audio.clip = randAudio[Random.Range(0,maxLength)];
			audio.Play();
		}
	}
}
