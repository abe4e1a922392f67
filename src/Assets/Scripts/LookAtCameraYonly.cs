using UnityEngine;

//face the main camera, around y only

public class LookAtCameraYonly : MonoBehaviour {

	void Update () {
	
		Vector3 target = Camera.main.transform.position;
		target.y = transform.position.y;
		transform.LookAt(target);
	}
}
