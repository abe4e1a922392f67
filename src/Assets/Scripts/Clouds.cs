/*
 * Scrolls the material's main texture sideways by speed per step, waiting 0.01 seconds between
 * steps and taking at most one step per frame. The offset grows without limit.
 */
using UnityEngine;
using System.Collections;

public class Clouds : MonoBehaviour {

	private float newX;
	public float speed;
	
	IEnumerator Start () {
	
		while(true){
		
			newX += speed;
			renderer.material.mainTextureOffset = new Vector2(newX, 0);
			
			yield return new WaitForSeconds (0.01f);
		}
	}
}
