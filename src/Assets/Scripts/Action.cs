/*
 * Drives first-person interaction: every frame it casts a ray from the main camera to show an "E"
 * prompt and a tinted copy of the tagged object under the crosshair, and on an E press it passes
 * the hit object's name to StartCoroutine, so each interactable's name selects the handler of the
 * same name below. Handlers read the shared `hit` from that press, while the hover ray keeps its
 * own result in `hit2`. The `busy` and `reallybusy` flags gate new interactions and pausing, and
 * the paper, pause and gas handlers switch off the player, FPS camera and weapon camera, with
 * `isOut` carrying the weapon camera's earlier state until it is restored. Private fields for
 * keys, drink count, the laser switch and picked-up items change which branches later handlers
 * take, and several handlers end by loading another scene.
 */
using UnityEngine;
using System.Collections;

public class Action : MonoBehaviour
{
	
	/// <summary>
	/// Reach of both the hover ray and the E-press ray; objects farther away get no prompt and
	/// cannot be used.
	/// </summary>
	public float rayDistance = 3f;
	private Camera cam;
	/// <summary>
	/// Set only by the E-press raycast, and only while not busy, so it still points at the object
	/// that opened a paper when the matching return coroutine reads it.
	/// </summary>
	private RaycastHit hit;
	/// <summary>
	/// Result of the every-frame hover ray, used only for the prompt and the highlight copy.
	/// </summary>
	private RaycastHit hit2;
	public GUIText interactText;
	public AudioClip click;
	public vp_FPSPlayer shooter;
	private bool hasGun;
	
	public GameObject hasgunText;
	
	public bool canReturn;
	private GameObject missionPaper;
	private bool hasPaper;
	
	public GameObject fLightText;
	public GameObject moveText;
	
	private bool objectHighlight = true;
	public Material interactMaterial;
	private GameObject tempInt;
	private GameObject theGame;
	
	public bool dontMouse = true;
	public bool isDead;
	public Transform car;
	public GameObject car2;

	private bool isPaused;
	public bool canPause;
	public GameObject pauseText;

	public GameObject eyeCloseOpen;
	public GameObject eyeClose;
	public GameObject eyeOpen;

	/// <summary>
	/// Weapon camera's enabled state saved before a paper or the pause overlay turns it off, and
	/// written back when they close.
	/// </summary>
	private bool isOut;
	/// <summary>
	/// Number of wines taken in the current drinking spell; GetDrunk sets it back to 0 once its
	/// recovery timeline completes.
	/// </summary>
	private int howDrunk;
	public GameObject crosshair;

	public AudioClip doorLocked;
	public AudioClip doorUnlocked;
	private bool hasKey;
	private bool hasKey2;
	private bool hasKey3;
	private bool hasKey4;
	public GameObject theLights;
	public GameObject theSpotlights;

	public GameObject closeDoor;
	private GameObject tempdoor;
	private GameObject tempEye;
	public LookAtCameraYonly watchingCamera;
	public GameObject[] lasers;
	/// <summary>
	/// Stays true until LaserSwitch runs; after that TheLever no longer turns the lasers back on.
	/// </summary>
	private bool isSwitch = true;
	public GameObject theOfficePaper;
	public GameObject gasThing;

	/// <summary>
	/// Seconds between picking up the gun and the office paper appearing.
	/// </summary>
	public float delaytime = 10;

	public float stompForce = 0.3f;

	/// <summary>
	/// `busy` stops hover, E interactions and pausing; `reallybusy` only stops pausing, and is set
	/// during the gas trap and the piano scene.
	/// </summary>
	public bool busy;
	public bool reallybusy;
	public GameObject fstext;

	/// <summary>
	/// While true, Update reapplies the gas effects every frame; ResetPlayer clears it.
	/// </summary>
	private bool inGas;

	public GameObject weaponCamera;
	public GameObject[] theCams;
	public GameObject man;
	public Transform[] limbs;
	/// <summary>
	/// Set by Piano so that unpausing leaves the FPS camera disabled.
	/// </summary>
	private bool isPiano;
	public Texture2D white;

	void Start () 
	{
		busy = false;
		cam = Camera.main;
		theGame = GameObject.Find("_Game");
		crosshair = GameObject.Find("crosshair");
		pauseText = GameObject.Find("PauseText");

		// The full-screen hint is shown only in the web player; Update destroys it when F4 is
		// held.
		if (Application.isWebPlayer)
		{
			if (fstext)
			{
				fstext.SetActive(true);
			}
		}
	}
	
	void Update () 
	{
		// The E press that closes a paper starts the return coroutine before the interaction
		// raycast further down, so `busy` is already false for that same press.
		if(canReturn && Input.GetKeyDown(KeyCode.E) && Application.loadedLevelName == "Office")
		{
			StartCoroutine("OfficePaperReturn");
		}

		if(canReturn && Input.GetKeyDown(KeyCode.E) && Application.loadedLevelName == "InsideMansion")
		{
			StartCoroutine("MansionPaperReturn");
		}
		
		if(canReturn && Input.GetKeyDown(KeyCode.E) && Application.loadedLevelName == "Mansion")
		{
			StartCoroutine("MansionPaperReturn");
		}


		if (Input.GetKeyDown(KeyCode.F) && fLightText != null)
		{
			Destroy(fLightText);
		}

		if (Input.GetKeyDown(KeyCode.Escape) && canPause && !busy && !reallybusy)
		{
			StartCoroutine("PauseGame");
		}

		if (Input.GetKeyDown(KeyCode.N) && isPaused)
		{
			StartCoroutine("UnPauseGame");
		}

		if (Input.GetKeyDown (KeyCode.Y) && isPaused && Application.isWebPlayer)
		{
			Application.LoadLevel("MainMenu");
		}

		if (Input.GetKeyDown (KeyCode.Y) && isPaused && !Application.isWebPlayer)
		{
			Application.LoadLevel("MainMenu");
		}

		// `&&` binds tighter than `||`, so either W or Left Shift removes the hint, as long as it
		// still exists.
		if (Input.GetKeyDown(KeyCode.W) && moveText != null || Input.GetKeyDown(KeyCode.LeftShift) && moveText != null)
		{
			Destroy(moveText);
		}

		if (Input.GetKey (KeyCode.F4) && fstext)
		{
			Destroy (fstext);
		}

		Ray ray2 = new Ray(cam.transform.position, cam.transform.forward);
		// Hits with a tag other than Interact or Untagged leave the prompt and highlight as they
		// are; a miss clears them the same way Untagged does.
		if(Physics.Raycast(ray2, out hit2, rayDistance) && busy == false)
		{
			if(hit2.transform.tag == "Interact")
			{
				OnMouseOver();
				Debug.DrawLine(cam.transform.position, hit2.transform.position, Color.red);
			}
			
			if(hit2.transform.tag == "Untagged")
			{
				interactText.text = string.Empty;
				if(car2)
				{
					car2.SetActive(false);
				}
				Destroy(tempInt);
			}
		}
		
		else
		{
			interactText.text = string.Empty;
			if(car2)
			{
				car2.SetActive(false);
			}
			Destroy(tempInt);
		}

		if(Input.GetKeyDown(KeyCode.E) && !busy)
		{
			Ray ray = new Ray(cam.transform.position, cam.transform.forward);
			if(Physics.Raycast(ray, out hit, rayDistance))
			{
				if(hit.transform.tag == "Interact")
				{
					// An Interact-tagged object must be named exactly like one of the handler
					// methods, or nothing happens.
					StartCoroutine(hit.transform.name);
				}
			}
		}

		if(Input.GetKeyDown(KeyCode.F3) && Application.isEditor)
		{
			LaserSwitchTest();
		}

		if(crosshair)
		{
			// The crosshair is hidden whenever the main camera's field of view is narrower than 50
			// degrees.
			if(cam.fov < 50)
			{
				crosshair.SetActive(false);
			}
			else
			{
				crosshair.SetActive(true);
			}
		}

		// ResetPlayer turns the motion blur off 15 seconds later, but only after clearing `inGas`;
		// otherwise this block would switch it straight back on.
		if(inGas)
		{
			cam.transform.parent.GetComponent<vp_FPSController>().MotorDamping = 0.6f;
			cam.GetComponent<MotionBlur>().enabled = true;
			crosshair.SetActive(false);
		}
	}
	
	/// <summary>
	/// Update calls this each frame the hover ray rests on an Interact object. Car, TheLever, _Man
	/// and Piano get only the prompt, with no highlight copy.
	/// </summary>
	void OnMouseOver()
	{
		if(Application.loadedLevelName == "EndCops")
		{
			return;
		}

		interactText.text = "E";
	
		if(hit2.transform.name == "Car")
		{
			return;
		}

		if(hit2.transform.name == "TheLever")
		{
			return;
		}

		if(hit2.transform.name == "_Man")
		{
			return;
		}
		
		if(hit2.transform.name == "Piano")
		{
			return;
		}
		
		// The copy from the previous frame is destroyed, so a new one is built on every frame the
		// ray stays on the object.
		if(tempInt)
		{
			Destroy(tempInt);
		}

		if(!objectHighlight)
		{
			return;
		}

		if(dontMouse)
		{
			return;
		}
		
		// Its collider is disabled so the hover ray keeps hitting the original object rather than
		// the copy over it.
		tempInt = Instantiate(hit2.transform.gameObject) as GameObject;
		tempInt.transform.position = hit2.transform.position;
		tempInt.collider.enabled = false;

		if(hit2.transform.name == "OLightOn" || hit2.transform.name == "OLightOff" || hit2.transform.name == "FuseDoor")
		{
			// The copy is scaled up by 0.1 percent so its surfaces sit just outside the
			// original's.
			tempInt.transform.localScale *= 1.001f;
		}
		
		if(hit2.transform.name == "NormalDoor" || hit2.transform.name == "NormalDoor2" || hit2.transform.name == "NormalDoor3" || hit2.transform.name == "FuseDoor")
		{
			// The copy is created without a parent, so taking the door's world (lossy) scale as
			// its local scale gives it the same size as the parented door.
			tempInt.transform.localScale = hit2.transform.lossyScale;
		}

		// Every enabled script on the copy is switched off, so the copy does not run the
		// original's behaviour.
		MonoBehaviour[] highlightScripts = tempInt.GetComponents<MonoBehaviour>();
		foreach (MonoBehaviour script in highlightScripts)
		{
			if (script.enabled)
			{
				script.enabled = false;
			}
		}
			   
		tempInt.renderer.enabled = true;
		// Reading renderer.materials gives the copy its own material instances, so tinting them
		// leaves the original object's materials alone.
		foreach (Material material in tempInt.renderer.materials)
		{
			material.color = interactMaterial.color;
			material.shader = interactMaterial.shader;
		}
	}
	
	/// <summary>
	/// Shows the eye overlay with the white texture and polls every 0.1 seconds until the overlay
	/// reports `halfway`, keeping `busy` set until then.
	/// </summary>
	IEnumerator doTest()
	{
		busy = true;
		var tempEye = Instantiate(eyeCloseOpen) as GameObject;
		var temp = tempEye.GetComponent<EyeCloseOpen>();
		temp.face = white;
		while (true)
		{
			if(temp.halfway == true)
			{
				break;
			}
			
			yield return new WaitForSeconds(0.1f);
		}
		busy = false;
	}

	IEnumerator numpad()
	{
		busy = true;

		// The key flashes white for 0.05 seconds, then takes back its own color.
		Color tempColor = hit.transform.renderer.material.color;
		hit.transform.renderer.material.color = Color.white;
		hit.transform.audio.Play();
		
		var temp = hit.transform.GetComponent<PadButton>();
		yield return new WaitForSeconds (0.05f);
		hit.transform.renderer.material.color = tempColor;
		// A digit is added only while the display holds fewer than 4 characters; for example "123"
		// takes one more digit, and "1234" ignores the press.
		if (temp.gText.text.Length < 4)
		{
			temp.StartCoroutine("SetNum");
		}
		busy = false;
	}

	void OfficeDoor()
	{
		// Leaves the office only once the gun has been picked up.
		if(hasGun)
		{
			busy = true;
			shooter.isOffice = true;
			shooter.weaponCamera.camera.enabled = false;
			guiTexture.enabled = true;
			Application.LoadLevel("Road");
		}
	}
	
	void OfficePropGun()
	{
		shooter.isOffice = false;
		Destroy(hit.transform.gameObject);
		if(hasgunText)
		{
			hasgunText.SetActive(true);
		}
		hasGun = true;
		StartCoroutine("doOfficePaper");

		// The gun and the paper can be collected in either order; this check and the one in
		// OfficePaperReturn mean whichever comes second tags the doors as Interact.
		if(hasGun && hasPaper)
		{
			missionPaper.GetComponent<ButtonDoor>().door.transform.tag = "Interact";
			hasgunText.GetComponent<ButtonDoor>().door.transform.tag = "Interact";
		}
		
		if(tempInt)
		{
			Destroy(tempInt);
		}
	}

	IEnumerator doOfficePaper()
	{
		yield return new WaitForSeconds(delaytime);
		theOfficePaper.SetActive(true);
	}

	void OfficePaper()
	{
		busy = true;
		shooter.enabled = false;
		// The weapon camera's state has to be saved before the next lines turn it off, or the
		// return would restore it as off.
		isOut = shooter.weaponCamera.camera.enabled;
		missionPaper = hit.transform.GetComponent<ButtonDoor>().door;
		missionPaper.guiTexture.enabled = true;
		cam.GetComponent<vp_FPSCamera>().enabled = false;
		shooter.weaponCamera.camera.enabled = false;
		shooter.CurrentWeapon.audio.volume = 0;
		// Enables the E branch in Update that closes the paper.
		canReturn = true;
		// The paper is untagged while it is open so hover and E cannot target it again.
		hit.transform.tag = "Untagged";
		cam.GetComponent<BlurEffect>().enabled = true;
		missionPaper.SetActive(true);
		missionPaper.audio.pitch = 1;
		missionPaper.audio.Play();
		hasPaper = true;
	}

	IEnumerator OfficePaperReturn()
	{
		Transform paper = hit.transform;
		busy = false;
		missionPaper.audio.Play();
		shooter.enabled = true;
		cam.GetComponent<vp_FPSCamera>().enabled = true;
		shooter.weaponCamera.camera.enabled = false;
		shooter.weaponCamera.camera.enabled = isOut;
		shooter.CurrentWeapon.audio.volume = 1;
		canReturn = false;
		cam.GetComponent<BlurEffect>().enabled = false;
		// The paper sound is replayed at a lower pitch when the paper closes, compared with 1 when
		// it opens.
		missionPaper.audio.pitch = 0.7f;
		missionPaper.audio.Play();
		missionPaper.guiTexture.enabled = false;
		if(hasGun && hasPaper)
		{
			missionPaper.GetComponent<ButtonDoor>().door.transform.tag = "Interact";
			hasgunText.GetComponent<ButtonDoor>().door.transform.tag = "Interact";
		}
		// The tag comes back one short wait later, so the E press that closed the paper cannot
		// reach the interaction raycast in the same frame and reopen it.
		yield return new WaitForSeconds(0.05f);
		paper.tag = "Interact";
	}

	void OLightOn()
	{
		// Renaming the switch makes the next E press run OLightOff, so the switch toggles through
		// its name.
		hit.transform.name = "OLightOff";
		hit.transform.GetComponent<ButtonDoor>().door.transform.parent.light.enabled = false;
		hit.transform.audio.Play();
		hit.transform.eulerAngles = new Vector3(135, 0, 0);
		// Follows ButtonDoor links from the switch to the light, then to the light's parent, to
		// find the flashlight hint that Update destroys on F.
		fLightText = hit.transform.GetComponent<ButtonDoor>().door.transform.parent.GetComponent<ButtonDoor>().door; 
		if(fLightText != null)
		{
			fLightText.SetActive(true);
		}
	}

	void OLightOff()
	{
		// Renames the switch back and turns the light on again.
		hit.transform.name = "OLightOn";
		hit.transform.GetComponent<ButtonDoor>().door.transform.parent.light.enabled = true;
		hit.transform.audio.Play();
		hit.transform.eulerAngles = new Vector3(45, 0, 0);
	}

	void MansionDoor()
	{
		busy = true;
		shooter.isOffice = true;
		shooter.weaponCamera.camera.enabled = false;
		guiTexture.enabled = true;
		Application.LoadLevel("InsideMansion");
	}

	/// <summary>
	/// Three outcomes: an unlocked door opens and is untagged; a locked door with `hasKey` is only
	/// unlocked, so a second E opens it; otherwise the locked sound plays.
	/// </summary>
	IEnumerator NormalDoor()
	{
		busy = true;
		Transform temp = hit.transform;
		if (!temp.GetComponent<ButtonDoor>().isLocked)
		{
			temp.parent.animation.Play();
			temp.tag = "Untagged";
			hit.transform.audio.Play();
			temp.GetComponent<ButtonDoor>().open = true;
			yield return new WaitForSeconds(0.5f);
			// After the 0.5-second wait the door moves to layer 0, with `busy` held for the whole
			// wait.
			temp.gameObject.layer = 0;
		}
		else if (temp.GetComponent<ButtonDoor>().isLocked && hasKey)
		{
			temp.GetComponent<ButtonDoor>().audio.PlayOneShot(doorUnlocked);
			temp.GetComponent<ButtonDoor>().isLocked = false;
		}
		else
		{
			temp.GetComponent<ButtonDoor>().audio.PlayOneShot(doorLocked);
		}
		busy = false;
	}

	IEnumerator NormalDoor2()
	{
		busy = true;
		Transform temp = hit.transform;
		if (!temp.GetComponent<ButtonDoor>().isLocked)
		{
			// An exact face normal of z = -1 plays the default clip; any other face plays
			// DoorOpen2, so the side the player stands on selects the clip.
			if (hit.normal.z == -1)
			{
				temp.parent.animation.Play();
			}
			else
			{
				temp.parent.animation.Play("DoorOpen2");
			}
			temp.tag = "Untagged";
			hit.transform.audio.Play();
			yield return new WaitForSeconds(0.5f);
			temp.gameObject.layer = 0;
		}
		else if (temp.GetComponent<ButtonDoor>().isLocked && hasKey2)
		{
			temp.GetComponent<ButtonDoor>().audio.PlayOneShot(doorUnlocked);
			temp.GetComponent<ButtonDoor>().isLocked = false;
		}
		else
		{
			temp.GetComponent<ButtonDoor>().audio.PlayOneShot(doorLocked);
		}
		busy = false;
	}

	IEnumerator NormalDoor3()
	{
		busy = true;
		Transform temp = hit.transform;
		if (!temp.GetComponent<ButtonDoor>().isLocked)
		{
			// Hitting the face whose normal is exactly x = 1 plays the default clip; any other
			// face plays DoorOpen3.
			if (hit.normal.x == 1)
			{
				temp.parent.animation.Play();
			}
			else
			{
				temp.parent.animation.Play("DoorOpen3");
			}
			temp.tag = "Untagged";
			hit.transform.audio.Play();
			yield return new WaitForSeconds(0.5f);
			temp.gameObject.layer = 0;
		}
		else if (temp.GetComponent<ButtonDoor>().isLocked && hasKey2)
		{
			temp.GetComponent<ButtonDoor>().audio.PlayOneShot(doorUnlocked);
			temp.GetComponent<ButtonDoor>().isLocked = false;
		}
		else
		{
			temp.GetComponent<ButtonDoor>().audio.PlayOneShot(doorLocked);
		}
		busy = false;
	}

	/// <summary>
	/// Plays the safe's own animation and holds `busy` for one second before moving it to layer 0.
	/// </summary>
	IEnumerator SafeDoor()
	{
		busy = true;
		Transform temp = hit.transform;
		temp.animation.Play();
		temp.tag = "Untagged";
		yield return new WaitForSeconds(1f);
		temp.gameObject.layer = 0;
		busy = false;
	}

	void MansionPaper()
	{
		// The paper cannot be read once more than two wines are active.
		if(howDrunk > 2)
		{
			return;
		}
		busy = true;
		missionPaper = hit.transform.GetComponent<ButtonDoor>().door;
		missionPaper.guiTexture.enabled = true;
		shooter.enabled = false;
		cam.GetComponent<vp_FPSCamera>().enabled = false;
		isOut = shooter.weaponCamera.camera.enabled;
		shooter.weaponCamera.camera.enabled = false;
		shooter.CurrentWeapon.audio.volume = 0;
		canReturn = true;
		hit.transform.tag = "Untagged";
		cam.GetComponent<BlurEffect>().enabled = true;
		missionPaper.SetActive(true);
		theGame.GetComponent<Footsteps>().enabled = false;
		theGame.audio.volume = 0;
		// Reading the mansion paper is what makes the car usable.
		if(car)
		{
			car.tag = "Interact";
		}
	}

	/// <summary>
	/// Springs only when the player is free, the main lights are on and the watching camera is
	/// enabled, so tripping the breaker disarms it.
	/// </summary>
	void GasTrap()
	{
		if(busy)
		{
			return;
		}
		
		if(theLights.activeSelf == false)
		{
			return;
		}

		if(watchingCamera.enabled == false)
		{
			return;
		}
		
		cam.GetComponent<vp_FPSCamera>().DoStomp(stompForce);
		busy = true;
		// `reallybusy` also blocks pausing while the trap runs.
		reallybusy = true;
		inGas = true;
		
		tempdoor = Instantiate(closeDoor) as GameObject;
		tempdoor.SetActive(true);
		tempdoor.animation.Play();
		watchingCamera.audio.Play();
		
		tempEye = Instantiate(eyeClose) as GameObject;
		tempEye.GetComponent<EyeClose>().colorRate = 0.15f;
		tempEye.GetComponent<EyeClose>().stop = false;

		StartCoroutine("ResetPlayer");
	}

	IEnumerator ResetPlayer()
	{
		// After 15 seconds the player is moved to the Life component's `reset5` point, the gas
		// object is re-armed and both busy flags are cleared.
		yield return new WaitForSeconds(15);
		inGas = false;
		cam.GetComponent<MotionBlur>().enabled = false;
		cam.transform.parent.GetComponent<vp_FPSPlayer>().SetState("Run", false);
		Destroy(tempEye);
		Instantiate(eyeOpen);
		cam.transform.parent.position = cam.transform.parent.GetComponent<Life>().reset5.position;
		cam.GetComponent<vp_FPSCamera>().SetAngle(-90f, 0f);
		gasThing.SetActive(true);
		Destroy(tempdoor);
		busy = false;
		reallybusy = false;
	}

	IEnumerator MansionPaperReturn()
	{
		busy = false;
		Transform paper = hit.transform;
		shooter.enabled = true;
		cam.GetComponent<vp_FPSCamera>().enabled = true;
		// The weapon camera is restored to the state saved in `isOut` when the paper opened.
		shooter.weaponCamera.camera.enabled = isOut;
		shooter.CurrentWeapon.audio.volume = 1;
		canReturn = false;
		cam.GetComponent<BlurEffect>().enabled = false;
		missionPaper.guiTexture.enabled = false;
		theGame.GetComponent<Footsteps>().enabled = true;
		yield return new WaitForSeconds(0.05f);
		paper.tag = "Interact";
	}

	void PauseGame()
	{
		if (canPause)
		{
			// `isPaused` enables the N (resume) and Y (main menu) keys in Update.
			busy = true;
			shooter.enabled = false;
			cam.GetComponent<vp_FPSCamera>().enabled = false;
			isOut = shooter.weaponCamera.camera.enabled;
			shooter.weaponCamera.camera.enabled = false;
			shooter.CurrentWeapon.audio.volume = 0;
			cam.GetComponent<BlurEffect>().enabled = true;
			theGame.GetComponent<Footsteps>().enabled = false;
			theGame.audio.volume = 0;
			pauseText.guiText.enabled = true;
			isPaused = true;
		}
	}

	void UnPauseGame()
	{
		busy = false;
		shooter.enabled = true;
		// During the piano scene the FPS camera stays disabled so the scripted camera is not
		// overridden.
		if(!isPiano)
		{
			cam.GetComponent<vp_FPSCamera>().enabled = true;
		}
		shooter.weaponCamera.camera.enabled = isOut;
		cam.GetComponent<BlurEffect>().enabled = false;
		shooter.CurrentWeapon.audio.volume = 1;
		theGame.GetComponent<Footsteps>().enabled = true;
		isPaused = false;
		Screen.lockCursor = true;
		pauseText.guiText.enabled = false;
	}

	void Helmet()
	{
		Transform theMap = hit.transform.parent;
		// The parent's world x position picks the clip: for example x = -30 plays Fireplace2, and
		// x = -20 plays Fireplace.
		if(theMap.position.x < -26)
		{
			theMap.animation.Play("Fireplace2");
		}
		else
		{
			theMap.animation.Play("Fireplace");
		}
		hit.transform.audio.Play();
	}

	void Lamp()
	{
		hit.transform.audio.Play();
		// The lamp can be toggled only while the main lights are on; its sound plays either way.
		if(theLights.activeSelf)
		{
			hit.transform.GetComponent<ButtonDoor>().door.light.enabled = !hit.transform.GetComponent<ButtonDoor>().door.light.enabled;
		}
	}

	void Wine()
	{
		if(howDrunk > 4)
		{
			return;
		}
		else
		{
			// Restarting resets the recovery timeline, so each drink pushes the full 30-second
			// recovery forward; drinking stops once the count passes 4.
			StopCoroutine("GetDrunk");
			StartCoroutine("GetDrunk");
		}
	}

	IEnumerator GetDrunk()
	{
		// Effects build up with the count: 2 adds the twirl and the camera animation, 3 adds the
		// shake and muffled audio, 5 adds blur and hides the crosshair and prompt; 1 and 4 add
		// nothing beyond the motion blur and focus.
		howDrunk++;
		hit.transform.audio.Play();
		hit.transform.renderer.enabled = false;
		hit.transform.tag = "Untagged";
		Destroy(hit.transform.gameObject, 1f);
		cam.GetComponent<MotionBlur>().enabled = true;
		cam.GetComponent<DepthOfField34>().focalPoint = 3;

		if(howDrunk == 2)
		{
			cam.GetComponent<TwirlEffect>().enabled = true;
			cam.animation.Play();
		}
		if(howDrunk == 3)
		{
			cam.GetComponent<vp_FPSCamera>().DoEarthQuake(0.025f, 0.025f, 15.0f, 0.100f, 0.100f);
			shooter.CurrentWeapon.GetComponent<AudioLowPassFilter>().enabled = true;
			weaponCamera.GetComponent<AudioLowPassFilter>().enabled = true;
		}
		if(howDrunk == 5)
		{
			cam.GetComponent<BlurEffect>().enabled = true;
			shooter.weaponCamera.GetComponent<BlurEffect>().enabled = true;
			crosshair.guiTexture.enabled = false;
			interactText.enabled = false;
			shooter.CurrentWeapon.GetComponent<AudioLowPassFilter>().cutoffFrequency = 2500;
			weaponCamera.GetComponent<AudioLowPassFilter>().cutoffFrequency = 2500;
		}
		// Recovery runs in stages: blur off after 15 seconds, twirl off 10 seconds later, and
		// everything else, including the count, reset 5 seconds after that.
		yield return new WaitForSeconds(15);
		cam.GetComponent<BlurEffect>().enabled = false;
		shooter.weaponCamera.GetComponent<BlurEffect>().enabled = false;
		yield return new WaitForSeconds(10);
		cam.animation.Stop();
		cam.GetComponent<TwirlEffect>().enabled = false;
		yield return new WaitForSeconds(5);
		cam.GetComponent<DepthOfField34>().focalPoint = 20;
		cam.GetComponent<MotionBlur>().enabled = false;
		crosshair.guiTexture.enabled = true;
		interactText.enabled = true;
		shooter.CurrentWeapon.GetComponent<AudioLowPassFilter>().cutoffFrequency = 5000;
		shooter.CurrentWeapon.GetComponent<AudioLowPassFilter>().enabled = false;
		weaponCamera.GetComponent<AudioLowPassFilter>().cutoffFrequency = 5000;
		weaponCamera.GetComponent<AudioLowPassFilter>().enabled = false;
		howDrunk = 0;
	}

	void LockedDoor()
	{
		hit.transform.audio.Play();
	}

	void FrontDoor()
	{
		// Without key3 or key4 and while `isDead` is false, the door only plays its sound;
		// otherwise `isDead` chooses between the End and EndCops scenes.
		if(!hasKey3 && !hasKey4 && !isDead)
		{
			hit.transform.audio.Play();
			return;
		}
		if(isDead)
		{
			Application.LoadLevel("End");
		}
		else
		{
			Application.LoadLevel("EndCops");
		}
		guiTexture.enabled = true;
		weaponCamera.camera.enabled = false;
		
	}

	void Laptop()
	{
		// Toggles between two levels: 0.75 becomes 0, and 0 becomes 0.75.
		hit.transform.GetComponent<ButtonDoor>().door.audio.volume = 0.75f - hit.transform.GetComponent<ButtonDoor>().door.audio.volume;
	}

	void key()
	{
		hit.transform.audio.Play();
		// Destruction is delayed 0.5 seconds so the pickup sound can play, while hiding and
		// untagging take effect at once.
		Destroy(hit.transform.gameObject, 0.5f);
		hasKey = true;
		hit.transform.tag = "Untagged";
		hit.transform.renderer.enabled = false;
	}

	void key2()
	{
		hit.transform.audio.Play();
		Destroy(hit.transform.gameObject, 0.5f);
		hasKey2 = true;
		hit.transform.tag = "Untagged";
		hit.transform.renderer.enabled = false;
	}

	void key3()
	{
		hit.transform.audio.Play();
		Destroy(hit.transform.gameObject, 0.5f);
		hasKey3 = true;
		hit.transform.tag = "Untagged";
		hit.transform.renderer.enabled = false;
	}

	void BreakerLights()
	{
		// Turning the lights off switches on the spotlights, turns off every Breaker-tagged light,
		// disables the watching camera and blacks out material 2 on both cameras, which also
		// disarms GasTrap.
		if(theLights.activeSelf)
		{
			theLights.SetActive(false);
			theSpotlights.SetActive(true);
			GameObject[] lightsArray = GameObject.FindGameObjectsWithTag("Breaker");
			for(int i = 0; i <= lightsArray.Length - 1; i++)
			{
				lightsArray[i].light.enabled = false;
			}
			watchingCamera.enabled = false;
			watchingCamera.transform.eulerAngles = new Vector3(70, 0, 0);
			theCams[0].renderer.materials[2].color = Color.black;
			theCams[1].renderer.materials[2].color = Color.black;
		}
		else
		{
			theLights.SetActive(true);
			theCams[0].renderer.materials[2].color = theCams[0].GetComponent<Life>().currentColor;
			theCams[1].renderer.materials[2].color = theCams[1].GetComponent<Life>().currentColor;
			// The watching camera comes back only if its child Life component still reports
			// exactly one life.
			if(watchingCamera.GetComponentInChildren<Life>().lives == 1)
			{
				watchingCamera.enabled = true;
			}
		}
	}

	void FuseDoor()
	{

		hit.transform.tag = "Untagged";
		hit.transform.parent.animation.Play();
		hit.transform.audio.Play();
	}

	void TheLever()
	{
		GameObject thePowerDoor = hit.transform.GetComponent<ButtonDoor>().door;
		Quaternion theRotation = thePowerDoor.transform.parent.rotation;
		thePowerDoor.transform.audio.Play();
		// Branches on the z component of the parent's rotation quaternion, so each pull flips the
		// lever and calls BreakerLights once.
		if(thePowerDoor.transform.parent.rotation.z == 0)
		{
			theRotation.z = 180;
			thePowerDoor.transform.parent.rotation = theRotation;
			BreakerLights();

			// The lasers come back with the power only until LaserSwitch has cleared `isSwitch`.
			if(isSwitch)
			{
				lasers[0].SetActive(true);
				lasers[1].SetActive(true);
				lasers[2].SetActive(true);
			}
		}
		else
		{
			theRotation.z = 0;
			thePowerDoor.transform.parent.rotation = theRotation;
			BreakerLights();

			lasers[0].SetActive(false);
			lasers[1].SetActive(false);
			lasers[2].SetActive(false);
		}

	}

	void LaserSwitch()
	{
		lasers[0].SetActive(false);
		lasers[1].SetActive(false);
		lasers[2].SetActive(false);
		isSwitch = false;
		hit.transform.audio.Play();
		hit.transform.animation.Play();
		hit.transform.tag = "Untagged";
	}

	/// <summary>
	/// Same as LaserSwitch without the switch object; Update calls it on F3 only in the editor.
	/// </summary>
	void LaserSwitchTest()
	{
		lasers[0].SetActive(false);
		lasers[1].SetActive(false);
		lasers[2].SetActive(false);
		isSwitch = false;
	}

	void Car()
	{
		guiTexture.enabled = true;
		Application.LoadLevel("Road2");
	}

	void Lantern()
	{
		hit.transform.GetComponent<ButtonDoor>().door.animation.Play();
		hit.transform.GetComponent<ButtonDoor>().door.audio.Play();
		hit.transform.audio.Play();
		hit.transform.animation.Play();
		hit.transform.tag = "Untagged";
	}

	IEnumerator GoOffice()
	{
		// Runs only when not busy: waits 0.5 seconds, shows the overlay, then loads TheEnd 5
		// seconds later.
		if(busy == false)
		{
			yield return new WaitForSeconds(0.5f);
			guiTexture.enabled = true;
			weaponCamera.camera.enabled = false;
			yield return new WaitForSeconds(5);
			Application.LoadLevel("TheEnd");
		}
	}

	void _Man()
	{
		// Works only after `isDead`; it untags the man and all of his child transforms and then
		// makes Piano interactable, so _Man must come before Piano.
		if(isDead)
		{
			man.animation.Play("Push");
			limbs = man.GetComponentsInChildren<Transform>();
			foreach (Transform child in limbs)
			{
				child.tag = "Untagged";
			}
			GameObject theObject = GameObject.Find("Piano");
			theObject.transform.tag = "Interact";
		}
	}

	IEnumerator Piano()
	{
		isPiano = true;
		reallybusy = true;
		hit.transform.tag = "Untagged";
		crosshair.guiTexture.enabled = false;
		shooter.turnOff = true;
		shooter.isOffice = true;
		weaponCamera.camera.enabled = false;
		// Footsteps are silenced on this object, not on `_Game`.
		GetComponent<Footsteps>().vol = 0;
		GameObject chopin = GameObject.Find("_Chopin");
		chopin.audio.Play();

		cam.GetComponent<vp_FPSCamera>().enabled = false;
		cam.transform.parent.animation.Play();
		// Places the player at a fixed position and camera pose for the scripted piano scene.
		cam.transform.parent.position = new Vector3(-47.9f, 8.33f, -43);
		cam.transform.localEulerAngles = new Vector3(18, 0, 0);
		cam.transform.localPosition = new Vector3(0, 1.5f, 0);
		GetComponent<DelayStart>().theObject.SetActive(false);
		yield return new WaitForSeconds(5);
		// After 5 seconds the eye-close overlay is spawned with `finishGame` set.
		GameObject close = Instantiate(eyeClose) as GameObject;
		close.GetComponent<EyeClose>().stop = false;
		close.GetComponent<EyeClose>().finishGame = true;
	}

	void CleanRobot()
	{
		// Enables the robot's own CleanRobot component and plays the sound on its linked object.
		hit.transform.GetComponent<CleanRobot>().enabled = true;
		hit.transform.GetComponent<ButtonDoor>().door.audio.Play();
	}

	void HiddenBook()
	{
		// Plays the parent's animation and untags the book so it can be used only once.
		hit.transform.parent.animation.Play();
		hit.transform.tag = "Untagged";
	}
}
