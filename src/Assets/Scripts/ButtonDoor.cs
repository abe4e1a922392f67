/*
 * In the editor only, pressing F3 unlocks this door and disables the collider of the object named
 * "SafeDoor" so it can be walked through.
 */
using UnityEngine;

public class ButtonDoor : MonoBehaviour {
	
	public GameObject door;
	public bool isLocked;
	public bool open;

	//used in editor to open door
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.F3) && Application.isEditor){
		
			isLocked = false;
			GameObject theDoor = GameObject.Find("SafeDoor");
			theDoor.collider.enabled = false;
		}
	}
}
