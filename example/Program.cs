//the start: does the engine's part for the office level, built in code as its scene holds it,
//then runs a frame for each line typed: a key name, "look NAME" or "wait SECONDS"
using UnityEngine;

public static class Program {

	/// <summary>
	/// The log is attached only after the level is started and built, so nothing logged before this
	/// point is written. The first Frame then gives each enabled script on an active object its
	/// Start and a first Update.
	/// </summary>
	static void Main () {
		Host.Start("Office");
		Office();
		Host.log = System.Console.Out;
		Host.Frame();
		// The loop ends when input ends. Every line that is not a wait runs exactly one frame, so
		// an empty or unknown line still moves time on by one step.
		for(string line; (line = System.Console.ReadLine()) != null;){
			string[] words = line.Trim().Split(' ');
			KeyCode key;
			// Frames run until game time has moved on by that many seconds, so with the fixed 0.02
			// step, "wait 1" runs 50 frames. The continue skips the single frame below. Invariant
			// culture makes "0.5" parse the same under any locale.
			if(words[0] == "wait"){
				Host.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
				continue;
			}
			if(words[0] == "look"){
				// The camera turns before the frame, so scripts see the new facing in that same
				// frame.
				Look(words[1]);
			}
			else if(System.Enum.TryParse(words[0], out key)){
				// Frame clears Input.keys at its end, so the key is reported by both GetKeyDown
				// and GetKey for just the next frame.
				Host.Press(key);
			}
			Host.Frame();
		}
	}

	//the mouse's part: the camera turns to face the object
	public static void Look (string name) {
		// If no object has that name, or there is no enabled camera tagged MainCamera, nothing
		// turns.
		GameObject target = GameObject.Find(name);
		if(target && Camera.main){
			Camera.main.transform.LookAt(target.transform.position);
		}
	}

	public static GameObject Make (string name, float x, float y, float z, Transform parent = null) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	//a thing to look at and use: tagged Interact, with a collider
	public static GameObject Interact (string name, float x, float y, float z) {
		GameObject g = Make(name, x, y, z);
		g.tag = "Interact";
		// The half scale matters because the stub raycast treats each collider as a box of its
		// object's scale. This makes a cube of side 0.5 round the point.
		g.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		g.AddComponent<Collider>();
		g.AddComponent<Renderer>();
		return g;
	}

	static GameObject Prefab<T> (string name) where T : Component, new() {
		GameObject g = Make(name, 0, 0, 0);
		g.AddComponent<T>();
		// The prefab is taken out of the host's object list with its children, so its T gets no
		// Start or Update while it lies unused.
		Host.Prefab(g);
		return g;
	}

	//the player rig: _Player with its camera and weapon, _Game with its scripts and the gui
	public static Action Rig () {
		Make("crosshair", 0, 0, 0).AddComponent<GUITexture>();
		Make("PauseText", 0, 0, 0).AddComponent<GUIText>().enabled = false;
		GameObject player = Make("_Player", 0, 1, 0);
		player.AddComponent<Collider>();
		player.AddComponent<Animation>();
		player.AddComponent<vp_FPSController>();
		player.AddComponent<Life>();
		GameObject cam = Make("Main Camera", 0, 1.4f, 0, player.transform);
		// Camera.main, and so Look, needs this tag together with an enabled Camera. The untagged
		// weapon camera below is never picked.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<Animation>();
		cam.AddComponent<vp_FPSCamera>();
		cam.AddComponent<DepthOfField34>().focalPoint = 20;
		cam.AddComponent<MotionBlur>().enabled = false;
		cam.AddComponent<BlurEffect>().enabled = false;
		cam.AddComponent<TwirlEffect>().enabled = false;
		GameObject weaponCamera = Make("WeaponCamera", 0, 1.4f, 0, cam.transform);
		weaponCamera.AddComponent<Camera>();
		weaponCamera.AddComponent<BlurEffect>().enabled = false;
		weaponCamera.AddComponent<AudioLowPassFilter>().enabled = false;
		GameObject weapon = Make("Weapon", 0, 1.4f, 0, cam.transform);
		weapon.AddComponent<AudioSource>();
		weapon.AddComponent<AudioLowPassFilter>().enabled = false;
		vp_FPSPlayer shooter = player.AddComponent<vp_FPSPlayer>();
		shooter.weaponCamera = weaponCamera;
		shooter.CurrentWeapon = weapon;

		GameObject game = Make("_Game", 0, 0, 0);
		game.AddComponent<GUITexture>().enabled = false;
		game.AddComponent<AudioSource>();
		game.AddComponent<Footsteps>().vol = 1;
		Keys keys = game.AddComponent<Keys>();
		keys.antiAlias = cam.AddComponent<AntialiasingAsPostEffect>();
		keys.theBloom = cam.AddComponent<Bloom>();
		keys.theVig = cam.AddComponent<Vignetting>();
		keys.sunShafts = cam.AddComponent<SunShafts>();
		keys.ssaoEffect = cam.AddComponent<SSAOEffect>();
		keys.depthField = cam.GetComponent<DepthOfField34>();
		keys.eyeClose = Prefab<EyeClose>("EyeClose");
		Action action = game.AddComponent<Action>();
		action.interactText = Make("InteractText", 0, 0, 0).AddComponent<GUIText>();
		action.interactMaterial = new Material();
		action.shooter = shooter;
		action.weaponCamera = weaponCamera;
		action.canPause = true;
		action.eyeClose = keys.eyeClose;
		action.eyeOpen = Prefab<EyeOpen>("EyeOpen");
		action.eyeCloseOpen = Prefab<EyeCloseOpen>("EyeCloseOpen");
		action.white = new Texture2D();
		return action;
	}

	//the office: the gun, the mission paper, the door out, the light switch with its lamp and hint
	public static Action Office () {
		Action action = Rig();
		GameObject door = Interact("OfficeDoor", 0, 1.5f, -2);
		// The door keeps its collider, so rays still hit it, but it loses the Interact tag.
		door.tag = "Untagged";
		Interact("OfficePropGun", 0, 1.5f, 2);
		GameObject paper = Interact("OfficePaper", 2, 1.5f, 0);
		GameObject mission = Make("MissionPaper", 0, 0, 0);
		mission.AddComponent<GUITexture>().enabled = false;
		mission.AddComponent<AudioSource>();
		// The paper points at the mission sheet, and both the sheet and the gun text point at the
		// door.
		mission.AddComponent<ButtonDoor>().door = door;
		paper.AddComponent<ButtonDoor>().door = mission;
		action.theOfficePaper = paper;
		action.hasgunText = Make("HasGunText", 0, 0, 0);
		action.hasgunText.AddComponent<ButtonDoor>().door = door;
		// The object is deactivated after its parts are added, so its ButtonDoor gets no Start or
		// Update until something activates it.
		action.hasgunText.SetActive(false);

		GameObject hint = Make("FlashlightText", 0, 0, 0);
		hint.SetActive(false);
		GameObject lamp = Make("OfficeLamp", -2, 3, 0);
		lamp.AddComponent<Light>();
		lamp.AddComponent<ButtonDoor>().door = hint;
		GameObject sw = Interact("OLightOn", -2, 1.5f, 0);
		sw.AddComponent<AudioSource>();
		sw.AddComponent<ButtonDoor>().door = Make("Bulb", -2, 3, 0, lamp.transform);
		return action;
	}
}
