using UnityEngine;

//walk the man forward

public class MoveMan : MonoBehaviour {

	public float speed;
	
	void Update () {
	
		transform.position = transform.position + transform.forward * speed * Time.deltaTime;
	}
}
