//stand-ins for the ufps first-person controller that the scripts drive: called members only
using UnityEngine;

public class vp_FPSPlayer : MonoBehaviour {

	public GameObject weaponCamera;
	public GameObject CurrentWeapon;
	public bool isOffice;
	public bool turnOff;

	public void SetState (string state, bool on) {
		Host.Log(name + " state " + state + (on ? " on" : " off"));
	}
}

public class vp_FPSCamera : MonoBehaviour {

	public void DoStomp (float force) {
		Host.Log(name + " stomp");
	}

	public void DoEarthQuake (float x, float y, float time, float fadeIn, float fadeOut) {
		Host.Log(name + " earthquake");
	}

	//turns the camera to that yaw and pitch
	public void SetAngle (float yaw, float pitch) {
		transform.eulerAngles = new Vector3(pitch, yaw, 0);
	}
}

public class vp_FPSController : MonoBehaviour {

	public float MotorDamping;
}
