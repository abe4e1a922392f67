/*
 * Detaches this object's children one per frame until none are left attached.
 */
using UnityEngine;

public class KillChildren : MonoBehaviour {

	Transform trans;

	void Start () {
	
		trans = transform;
	
	}
	
	void Update () {
	
		if(transform.GetChildCount() > 0){
		
			trans.GetChild(0).parent = null;
		}
	}
}
