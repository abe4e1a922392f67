/*
 * Each frame, casts a ray of length 100 backwards from the object. It tints the third material red
 * when the first thing hit is the player and green when it is anything else; both colors come from
 * the sibling Life component.
 */
using UnityEngine;

//NPC camera that changes color when detecting player

public class CameraDetect : MonoBehaviour {

	RaycastHit hit;
	public Transform player;
	
	public Color redColor;
	public Color greenColor;
	
	void Start () {
	
		redColor = GetComponent<Life>().redColor;
		greenColor = GetComponent<Life>().greenColor;
	
	}

	void Update () {

		Vector3 fwd = transform.TransformDirection(Vector3.forward);
	
		// If the ray hits nothing, the color stays as it was.
		if(Physics.Raycast(transform.position, -fwd, out hit, 100)){
	
			if(hit.transform == player){
				renderer.materials[2].color = redColor;
			}
			else{
			renderer.materials[2].color = greenColor;
			}
		}
	}
}
