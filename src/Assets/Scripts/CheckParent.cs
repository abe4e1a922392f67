/*
 * Keeps this GUIText shown exactly when the parent's GUITexture is enabled, checked each frame.
 */
using UnityEngine;

public class CheckParent : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
		guiText.enabled = transform.parent.guiTexture.enabled;
	}
}
