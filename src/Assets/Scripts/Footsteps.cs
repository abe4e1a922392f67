using UnityEngine;

public class Footsteps : MonoBehaviour {

	public float vol;
	public GameObject missionPaper;

	void Start () {}
	
	void Update () {
	
		//volume of footsteps dependent on WASD
		if(Mathf.Abs(Input.GetAxis("Horizontal")) > .5f || Mathf.Abs(Input.GetAxis("Vertical")) > .5f){
			// Only an axis beyond ±0.5 counts as walking; the checks below can still mute it.
			audio.volume = vol;
		}
		else{
			audio.volume = 0;
		}
		
		//no steps if paper is there
		if(missionPaper != null && missionPaper.guiTexture.enabled ){
			audio.volume = 0;
		}
		
		//no footsteps if sneaking
		if(Input.GetKey(KeyCode.C)){
			audio.volume = 0;
		}
	}
}
