using UnityEngine;

public class Flashlight : MonoBehaviour {

	public bool isOn;
	public AudioClip[] clips;
	
	public GameObject missionPaper;
	
	void Update () {
	
		//no light if paper is showing
		if(missionPaper && missionPaper.guiTexture.enabled){
			// While the paper shows, F is ignored and the light keeps its current state.
			return;
		}
		
		//turn on and off with "F"
		if(Input.GetKeyDown(KeyCode.F) && !isOn){
			isOn = true;
			light.enabled = true;
			
			// clips[0] is the switch-on sound and clips[1] the switch-off sound, so both must
			// exist.
			audio.PlayOneShot(clips[0]);
		}
		else if(Input.GetKeyDown(KeyCode.F) && isOn){
			isOn = false;
			light.enabled = false;
			
			audio.PlayOneShot(clips[1]);
		}
	}
}
