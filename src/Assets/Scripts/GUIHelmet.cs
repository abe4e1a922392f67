/*
 * Sets the scale to zero so the GUITexture is placed by its pixel inset alone. Each frame, it
 * stretches that inset over the whole screen so it follows resizes.
 */
using UnityEngine;

public class GUIHelmet : MonoBehaviour {

	void Start () {
	
		transform.localScale = Vector3.zero;
	}
	
	void Update () {
	
		guiTexture.pixelInset = new Rect(0,0,Screen.width+1,Screen.height);
	}
}
