/*
 * Drives the example's Action script and its neighbours through one scene per test. Each test
 * builds the objects it needs with Program and the Scene helpers, acts as the player with Use, Key
 * and Program.Look, and moves time with Host.Frame or Host.Run. It then checks object state and
 * the lines the host logged, through Saw and NotSaw. Host loads a requested level and carries out
 * Destroy only when a frame ends, so some checks need a frame first. Time moves in fixed 0.02
 * second steps, so Host.Run(0.1f) is five frames.
 */
using UnityEngine;
using Xunit;

//the player's interactions, through Action on the example's rig
public class PlayerTests : Scene {

	[Fact]
	public void LookPromptAndHighlight () {
		// Looking at the paper makes a highlighted copy named with (Clone), the name a copy
		// without a parent gets. The copy's collider and ButtonDoor are off, and it takes
		// interactMaterial's red while the original keeps white.
		Action action = Program.Office();
		action.dontMouse = false;
		action.interactMaterial.color = Color.red;
		action.car2 = Make("Car2");
		Program.Look("OfficePaper");
		Host.Run(0.1f);
		Assert.Equal("E", action.interactText.text);
		GameObject copy = GameObject.Find("OfficePaper(Clone)");
		Assert.False(copy.collider.enabled);
		Assert.False(copy.GetComponent<ButtonDoor>().enabled);
		Assert.Equal(Color.red, copy.renderer.material.color);
		Assert.Equal(Color.white, GameObject.Find("OfficePaper").renderer.material.color);

		// Looking away clears the prompt, hides car2 and removes the copy; the five frames of
		// Run(0.1f) let the Destroy, which waits for a frame's end, take effect.
		Program.Look("OfficeDoor");
		Host.Run(0.1f);
		Assert.Equal("", action.interactText.text);
		Assert.False(action.car2.activeSelf);
		Assert.Null(GameObject.Find("OfficePaper(Clone)"));
	}

	[Fact]
	public void OfficeGunPaperAndDoor () {
		Action action = Program.Office();
		GameObject door = GameObject.Find("OfficeDoor");
		// The paper on the desk starts hidden; the test expects taking the gun and waiting
		// delaytime to show it.
		action.theOfficePaper = Make("PaperOnDesk");
		action.theOfficePaper.SetActive(false);
		door.tag = "Interact";
		Use("OfficeDoor");
		// LoadLevel only stores the name, so a frame has to end before loadedLevelName changes;
		// using the door this early leaves the player in Office.
		Host.Frame();
		Assert.Equal("Office", Application.loadedLevelName);
		door.tag = "Untagged";

		// The gun is no longer found at once, and hasgunText is shown.
		Use("OfficePropGun");
		Assert.Null(GameObject.Find("OfficePropGun"));
		Assert.True(action.hasgunText.activeSelf);
		Host.Run(action.delaytime);
		Assert.True(action.theOfficePaper.activeSelf);

		Use("OfficePaper");
		// Reading the paper turns off the shooter, the camera script and the weapon camera, mutes
		// the weapon and blurs the view. E undoes all of this and tags the door Interact, and a
		// short run later the paper is tagged Interact again.
		Camera weaponCamera = action.shooter.weaponCamera.camera;
		Assert.True(GameObject.Find("MissionPaper").guiTexture.enabled);
		Saw("sound MissionPaper");
		Assert.False(action.shooter.enabled || Camera.main.GetComponent<vp_FPSCamera>().enabled || weaponCamera.enabled);
		Assert.Equal(0, action.shooter.CurrentWeapon.audio.volume);
		Assert.True(Camera.main.GetComponent<BlurEffect>().enabled);
		Key(KeyCode.E);
		Assert.False(GameObject.Find("MissionPaper").guiTexture.enabled);
		Assert.True(action.shooter.enabled && Camera.main.GetComponent<vp_FPSCamera>().enabled && weaponCamera.enabled);
		Assert.Equal(1, action.shooter.CurrentWeapon.audio.volume);
		Assert.False(Camera.main.GetComponent<BlurEffect>().enabled);
		Assert.Equal("Interact", door.tag);
		Host.Run(0.1f);
		Assert.Equal("Interact", GameObject.Find("OfficePaper").tag);

		// Now the door turns on _Game's GUITexture and, once the frame ends, loads Road.
		Use("OfficeDoor");
		Saw("_Game GUITexture on");
		Host.Frame();
		Assert.Equal("Road", Application.loadedLevelName);
	}

	[Fact]
	public void OfficeLightSwitch () {
		// The switch renames itself between OLightOn and OLightOff and tilts to 135 or 45 degrees
		// on x as the lamp goes off and on; the 0.1 second run separates the two uses.
		Program.Office();
		GameObject sw = GameObject.Find("OLightOn");
		Use("OLightOn");
		Assert.False(GameObject.Find("OfficeLamp").light.enabled);
		Assert.Equal(Quaternion.Euler(135, 0, 0), sw.transform.rotation);
		Assert.NotNull(GameObject.Find("FlashlightText"));
		Assert.Equal("OLightOff", sw.name);
		Host.Run(0.1f);
		Use("OLightOff");
		Assert.True(GameObject.Find("OfficeLamp").light.enabled);
		Assert.Equal(Quaternion.Euler(45, 0, 0), sw.transform.rotation);
		Assert.Equal("OLightOn", sw.name);
		Saw("sound OLightOn");
	}

	[Fact]
	public void Hints () {
		Action action = Program.Rig();
		action.fLightText = Make("FlashlightText");
		action.moveText = Make("MoveText");
		action.fstext = Make("FullScreenText");
		action.fstext.SetActive(false);
		// In the web player the full-screen hint appears within one frame. F, LeftShift and F4
		// then remove all three hints, and a destroyed object compares equal to null.
		Application.isWebPlayer = true;
		Host.Frame();
		Assert.True(action.fstext.activeSelf);
		Key(KeyCode.F);
		Key(KeyCode.LeftShift);
		Key(KeyCode.F4);
		Assert.True(action.fLightText == null && action.moveText == null && action.fstext == null);
	}

	[Fact]
	public void MansionPaperDoorAndCar () {
		// Start clears the scene and names the level Mansion before the rig is built into it.
		Host.Start("Mansion");
		Action action = Program.Rig();
		GameObject paper = Program.Interact("MansionPaper", 2, 1.5f, 0);
		GameObject mission = Make("MansionMission");
		mission.AddComponent<GUITexture>().enabled = false;
		paper.AddComponent<ButtonDoor>().door = mission;
		action.car = Program.Interact("Car", 0, 1.5f, 2).transform;
		action.car.tag = "Untagged";
		GameObject game = GameObject.Find("_Game");
		// The mission paper stops the shooter, footsteps and _Game's sound, blurs the view and
		// tags the car Interact. E restores them, and using the car then loads Road2.
		Use("MansionPaper");
		Assert.True(mission.guiTexture.enabled && Camera.main.GetComponent<BlurEffect>().enabled);
		Assert.False(action.shooter.enabled || game.GetComponent<Footsteps>().enabled);
		Assert.Equal(0, game.audio.volume);
		Assert.Equal("Interact", action.car.tag);
		Key(KeyCode.E);
		Assert.False(mission.guiTexture.enabled || Camera.main.GetComponent<BlurEffect>().enabled);
		Assert.True(action.shooter.enabled && game.GetComponent<Footsteps>().enabled);
		Use("Car");
		Saw("_Game GUITexture on");
		Assert.Equal("Road2", Application.loadedLevelName);

		// A new rig in the same Mansion level, where the door leads to InsideMansion.
		Program.Rig();
		Program.Interact("MansionDoor", 0, 1.5f, 2);
		Use("MansionDoor");
		Assert.Equal("InsideMansion", Application.loadedLevelName);
	}

	//a door on its frame, which holds the door's animation
	static GameObject Door (string name, float x, float z) {
		// The door is parented to a frame at the same spot, so it keeps its world place. The
		// Animation sits on the frame, which is the name the animation lines carry.
		GameObject door = Program.Interact(name, x, 1.5f, z);
		door.transform.parent = Program.Make(name + "Frame", x, 1.5f, z).transform;
		door.transform.parent.gameObject.AddComponent<Animation>();
		door.AddComponent<AudioSource>();
		door.AddComponent<ButtonDoor>();
		return door;
	}

	[Fact]
	public void DoorsAndKeys () {
		// The locked door plays doorLocked. Taking the key hides it, untags it and plays its
		// sound, and the key is destroyed within 0.6 seconds. The door's next use plays
		// doorUnlocked, and the one after opens it and untags it. A layer set to 8 is back to 0
		// after 0.6 seconds.
		Action action = Program.Rig();
		action.doorLocked = new AudioClip { name = "doorLocked" };
		action.doorUnlocked = new AudioClip { name = "doorUnlocked" };
		GameObject door = Door("NormalDoor", 0, 2);
		door.GetComponent<ButtonDoor>().isLocked = true;
		GameObject key = Program.Interact("key", 2, 1.5f, 0);
		key.AddComponent<AudioSource>();
		Use("NormalDoor");
		Saw("sound doorLocked");
		Host.Run(0.1f);
		Use("key");
		Assert.False(key.renderer.enabled);
		Assert.Equal("Untagged", key.tag);
		Saw("sound key");
		Host.Run(0.6f);
		Assert.Null(GameObject.Find("key"));
		Use("NormalDoor");
		Saw("sound doorUnlocked");
		Host.Run(0.1f);
		Use("NormalDoor");
		Saw("NormalDoorFrame animation ");
		Saw("sound NormalDoor");
		Assert.True(door.GetComponent<ButtonDoor>().open);
		Assert.Equal("Untagged", door.tag);
		door.layer = 8;
		Host.Run(0.6f);
		Assert.Equal(0, door.layer);

		//the side the player stands on picks the animation
		Door("NormalDoor2", 0, -2);
		// These doors stand at z -2 and at x 2, and the test expects DoorOpen2 and DoorOpen3 for
		// them.
		Door("NormalDoor3", 2, 0);
		Use("NormalDoor2");
		Host.Run(0.6f);
		Use("NormalDoor3");
		Saw("NormalDoor2Frame animation DoorOpen2");
		Saw("NormalDoor3Frame animation DoorOpen3");
	}

	[Fact]
	public void OtherDoorsAndHelmet () {
		Program.Rig();
		string[] names = { "LockedDoor", "SafeDoor", "FuseDoor", "HiddenBook", "Helmet" };
		for(int i = 0; i < names.Length; i++){
			// Each door gets a place of its own: x is 2·|i−2|−2 and z is i−2, so i=0 gives (2,
			// −2), i=2 gives (−2, 0) and i=4 gives (2, 2). The extra Animation sits on the door
			// itself, and 55 frames pass between uses.
			Door(names[i], 2 * Mathf.Abs(i - 2) - 2, i - 2).AddComponent<Animation>();
			Use(names[i]);
			Host.Run(1.1f);
		}
		Saw("sound LockedDoor");
		Saw("SafeDoor animation ");
		Assert.Equal(0, GameObject.Find("SafeDoor").layer);
		Saw("FuseDoorFrame animation ");
		Saw("sound FuseDoor");
		Saw("HiddenBookFrame animation ");
		Saw("HelmetFrame animation Fireplace");
		Saw("sound Helmet");
		// LockedDoor and Helmet keep their Interact tag after use; the others lose it.
		foreach(string name in names){
			Assert.Equal(name == "LockedDoor" || name == "Helmet" ? "Interact" : "Untagged", GameObject.Find(name).tag);
		}

		// With isEditor set, F3 unlocks LockedDoor and turns off SafeDoor's collider.
		Application.isEditor = true;
		GameObject.Find("LockedDoor").GetComponent<ButtonDoor>().isLocked = true;
		Key(KeyCode.F3);
		Assert.False(GameObject.Find("LockedDoor").GetComponent<ButtonDoor>().isLocked || GameObject.Find("SafeDoor").collider.enabled);
	}

	[Theory]
	[InlineData(false, false, "Office")]
	[InlineData(true, false, "End")]
	[InlineData(false, true, "EndCops")]
	public void EndingsByFrontDoor (bool manDead, bool key3, string level) {
		// Without the dead man or key3, the front door plays its sound and the level is Office.
		// With either of them, the level becomes End or EndCops and the weapon camera is turned
		// off.
		Action action = Program.Rig();
		action.isDead = manDead;
		Program.Interact("key3", 2, 1.5f, 0).AddComponent<AudioSource>();
		Program.Interact("FrontDoor", 0, 1.5f, 2).AddComponent<AudioSource>();
		if(key3){
			Use("key3");
		}
		Use("FrontDoor");
		Assert.Equal(level, Application.loadedLevelName);
		Saw(level == "Office" ? "sound FrontDoor" : "WeaponCamera Camera off");
	}

	[Fact]
	public void GoOffice () {
		Program.Rig();
		Program.Interact("GoOffice", 0, 1.5f, 2);
		Use("GoOffice");
		// _Game's GUITexture is on within 0.5 seconds, Office is loaded by 5.4 seconds and TheEnd
		// by 5.6.
		Host.Run(0.5f);
		Saw("_Game GUITexture on");
		Host.Run(4.9f);
		Assert.Equal("Office", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("TheEnd", Application.loadedLevelName);
	}

	[Fact]
	public void Pause () {
		Action action = Program.Rig();
		GameObject game = GameObject.Find("_Game");
		GUIText pauseText = GameObject.Find("PauseText").guiText;
		Host.Frame();
		// Escape pauses, turning off the player, camera script, weapon camera and footsteps,
		// setting weapon and game audio to 0, and showing blur and PauseText. N resumes and locks
		// the cursor, while Escape then Y goes to MainMenu.
		Key(KeyCode.Escape);
		Assert.False(action.shooter.enabled || Camera.main.GetComponent<vp_FPSCamera>().enabled || action.weaponCamera.camera.enabled || game.GetComponent<Footsteps>().enabled);
		Assert.Equal(0, action.shooter.CurrentWeapon.audio.volume + game.audio.volume);
		Assert.True(Camera.main.GetComponent<BlurEffect>().enabled && pauseText.enabled);
		Key(KeyCode.N);
		Assert.True(action.shooter.enabled && Camera.main.GetComponent<vp_FPSCamera>().enabled && Screen.lockCursor);
		Assert.False(pauseText.enabled);
		Key(KeyCode.Escape);
		Key(KeyCode.Y);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void GasTrap () {
		Action action = Program.Rig();
		action.theLights = Make("TheLights");
		action.watchingCamera = Make("WatchingCamera").AddComponent<LookAtCameraYonly>();
		action.watchingCamera.gameObject.AddComponent<AudioSource>();
		action.closeDoor = Make("CloseDoor");
		action.closeDoor.AddComponent<Animation>();
		action.closeDoor.SetActive(false);
		action.gasThing = Make("GasThing");
		action.gasThing.SetActive(false);
		GameObject player = GameObject.Find("_Player");
		// Reset5 at (30, 1, 4) is where the player is expected to stand once the trap is over.
		player.GetComponent<Life>().reset5 = Program.Make("Reset5", 30, 1, 4).transform;
		Program.Interact("GasTrap", 0, 1.5f, 2);
		// With TheLights hidden, using the trap gives no stomp. With them shown, it stomps the
		// camera, animates a CloseDoor copy, sounds the watching camera and makes an EyeClose
		// copy.
		action.theLights.SetActive(false);
		Use("GasTrap");
		NotSaw("Main Camera stomp");
		action.theLights.SetActive(true);
		Use("GasTrap");
		Saw("Main Camera stomp");
		Saw("CloseDoor(Clone) animation ");
		Saw("sound WatchingCamera");
		Assert.NotNull(GameObject.Find("EyeClose(Clone)"));
		// One frame later motion blur and busy are on, MotorDamping is 0.6 and the crosshair is
		// hidden.
		Host.Frame();
		Assert.True(Camera.main.GetComponent<MotionBlur>().enabled && action.busy);
		Assert.Equal(0.6f, player.GetComponent<vp_FPSController>().MotorDamping);
		Assert.False(action.crosshair.activeSelf);
		// After 15 seconds (750 frames) the blur and busy are off and Run is off. The player
		// stands at Reset5, the camera faces −x to three decimals, the gas shows, and the door
		// copy is destroyed.
		Host.Run(15);
		Assert.False(Camera.main.GetComponent<MotionBlur>().enabled || action.busy);
		Saw("_Player state Run off");
		Assert.NotNull(GameObject.Find("EyeOpen(Clone)"));
		Assert.Equal(new Vector3(30, 1, 4), player.transform.position);
		Assert.Equal(-1, Camera.main.transform.forward.x, 3);
		Assert.True(action.gasThing.activeSelf);
		Assert.Null(GameObject.Find("CloseDoor(Clone)"));
	}

	[Fact]
	public void Wine () {
		Action action = Program.Rig();
		// Six glasses stand in a row from x −2.5 to 2.5 at z 2; the camera is turned to each
		// before E is pressed, so each press aims at that glass.
		GameObject[] glasses = new GameObject[6];
		for(int i = 0; i < 6; i++){
			glasses[i] = Program.Interact("Wine", i - 2.5f, 1.5f, 2);
			glasses[i].AddComponent<AudioSource>();
			Camera.main.transform.LookAt(glasses[i].transform.position);
			Key(KeyCode.E);
		}
		Camera cam = Camera.main;
		// After the presses, the camera has its three effects and a focal point of 3 and has
		// shaken. The weapon camera's low-pass filter is on, the weapon's filter cutoff is 2500,
		// and the crosshair and prompt are hidden. The last glass is still Interact.
		Assert.True(cam.GetComponent<MotionBlur>().enabled && cam.GetComponent<TwirlEffect>().enabled && cam.GetComponent<BlurEffect>().enabled);
		Assert.Equal(3, cam.GetComponent<DepthOfField34>().focalPoint);
		Saw("Main Camera animation ");
		Saw("Main Camera earthquake");
		Assert.True(action.weaponCamera.GetComponent<AudioLowPassFilter>().enabled);
		Assert.Equal(2500, action.shooter.CurrentWeapon.GetComponent<AudioLowPassFilter>().cutoffFrequency);
		Assert.False(action.crosshair.guiTexture.enabled || action.interactText.enabled);
		Assert.Equal("Interact", glasses[5].tag);
		// Within one second the first and fifth glasses are destroyed. By 30 seconds everything
		// reverts, with a focal point of 20, and E then takes the last glass, whose renderer turns
		// off.
		Host.Run(1);
		Assert.True(glasses[0] == null && glasses[4] == null);
		Host.Run(29);
		Assert.False(cam.GetComponent<MotionBlur>().enabled || cam.GetComponent<TwirlEffect>().enabled || cam.GetComponent<BlurEffect>().enabled);
		Assert.Equal(20, cam.GetComponent<DepthOfField34>().focalPoint);
		Assert.False(action.weaponCamera.GetComponent<AudioLowPassFilter>().enabled);
		Assert.True(action.crosshair.guiTexture.enabled && action.interactText.enabled);
		Key(KeyCode.E);
		Assert.False(glasses[5].renderer.enabled);
	}

	[Fact]
	public void BreakerLeverAndLasers () {
		Action action = Program.Rig();
		action.theLights = Make("TheLights");
		action.theSpotlights = Make("TheSpotlights");
		action.theSpotlights.SetActive(false);
		GameObject breaker = Make("BreakerLight");
		breaker.tag = "Breaker";
		breaker.AddComponent<Light>();
		action.watchingCamera = Make("WatchingCamera").AddComponent<LookAtCameraYonly>();
		action.theCams = new GameObject[2];
		for(int i = 0; i < 2; i++){
			action.theCams[i] = Program.Make("Cam", 0, 0, 0, action.watchingCamera.transform);
			action.theCams[i].AddComponent<Renderer>().materials = new Material[] { new Material(), new Material(), new Material() };
			action.theCams[i].AddComponent<Life>();
		}
		action.lasers = new GameObject[] { Make("Laser"), Make("Laser"), Make("Laser") };
		foreach(GameObject laser in action.lasers){
			laser.SetActive(false);
		}
		GameObject powerDoor = Program.Make("PowerDoor", 0, 0, 0, Make("PowerBox").transform);
		powerDoor.AddComponent<AudioSource>();
		Program.Interact("TheLever", 0, 1.5f, 2).AddComponent<ButtonDoor>().door = powerDoor;
		GameObject laserSwitch = Program.Interact("LaserSwitch", 2, 1.5f, 0);
		laserSwitch.AddComponent<AudioSource>();
		laserSwitch.AddComponent<Animation>();

		// Pulling the lever turns the power box, plays the door's sound, and turns off the lights,
		// the breaker light and the watching camera. It shows the spotlights and lasers, tilts the
		// camera 70 degrees on x and makes the Cams' third material black. Pulling again reverts
		// this, with green.
		Use("TheLever");
		Assert.Equal(180, powerDoor.transform.parent.rotation.z);
		Saw("sound PowerDoor");
		Assert.False(action.theLights.activeSelf || breaker.light.enabled || action.watchingCamera.enabled);
		Assert.True(action.theSpotlights.activeSelf && action.lasers[2].activeSelf);
		Assert.Equal(Quaternion.Euler(70, 0, 0), action.watchingCamera.transform.rotation);
		Assert.Equal(Color.black, action.theCams[1].renderer.materials[2].color);
		Use("TheLever");
		Assert.Equal(0, powerDoor.transform.parent.rotation.z);
		Assert.True(action.theLights.activeSelf && action.watchingCamera.enabled);
		Assert.False(action.lasers[0].activeSelf);
		Assert.Equal(Color.green, action.theCams[1].renderer.materials[2].color);

		// Once used, the laser switch is untagged, and the lever then leaves the second laser off.
		Use("LaserSwitch");
		Saw("sound LaserSwitch");
		Saw("LaserSwitch animation ");
		Assert.Equal("Untagged", laserSwitch.tag);
		Use("TheLever");
		Assert.False(action.lasers[1].activeSelf);
	}

	[Fact]
	public void LampLaptopLantern () {
		Action action = Program.Rig();
		action.theLights = Make("TheLights");
		GameObject lamp = Program.Interact("Lamp", 0, 1.5f, 2);
		lamp.AddComponent<AudioSource>();
		Light light = Make("LampLight").AddComponent<Light>();
		lamp.AddComponent<ButtonDoor>().door = light.gameObject;
		Program.Interact("Laptop", 2, 1.5f, 0).AddComponent<ButtonDoor>().door = Make("Speaker");
		GameObject.Find("Speaker").AddComponent<AudioSource>().volume = 0;
		GameObject lantern = Program.Interact("Lantern", -2, 1.5f, 0);
		lantern.AddComponent<AudioSource>();
		lantern.AddComponent<Animation>();
		GameObject target = Make("LanternTarget");
		target.AddComponent<AudioSource>();
		target.AddComponent<Animation>();
		lantern.AddComponent<ButtonDoor>().door = target;

		// The lamp turns its light off, and the laptop sets the speaker to 0.75 and then back to
		// 0. The lantern plays its own and its target's animation and sound and is untagged.
		Use("Lamp");
		Assert.False(light.enabled);
		Saw("sound Lamp");
		Use("Laptop");
		Assert.Equal(0.75f, GameObject.Find("Speaker").audio.volume);
		Use("Laptop");
		Assert.Equal(0, GameObject.Find("Speaker").audio.volume);
		Use("Lantern");
		Saw("LanternTarget animation ");
		Saw("sound LanternTarget");
		Saw("sound Lantern");
		Saw("Lantern animation ");
		Assert.Equal("Untagged", lantern.tag);
	}

	[Fact]
	public void TheManAndThePianoEnding () {
		Action action = Program.Rig();
		action.isDead = true;
		action.man = Program.Interact("_Man", 0, 1.5f, 2);
		action.man.AddComponent<Animation>();
		GameObject arm = Program.Make("Arm", 0, 1.5f, 2, action.man.transform);
		arm.tag = "Interact";
		Program.Interact("Piano", 2, 1.5f, 0).tag = "Untagged";
		Make("_Chopin").AddComponent<AudioSource>();
		GameObject game = GameObject.Find("_Game");
		// After the piano, Find no longer returns the Delayed object, so it is then inactive or
		// destroyed.
		game.AddComponent<DelayStart>().theObject = Make("Delayed");
		Host.Run(1.1f);

		// With isDead set, the man plays Push, his arm loses Interact and the piano gains it.
		Use("_Man");
		Saw("_Man animation Push");
		Assert.Equal("Untagged", arm.tag);
		Assert.Equal("Interact", GameObject.Find("Piano").tag);
		// The piano takes away the crosshair, weapon camera, camera script and footsteps, plays
		// _Chopin, and moves the camera's parent to a set point.
		Use("Piano");
		Assert.False(action.crosshair.guiTexture.enabled || action.weaponCamera.camera.enabled || Camera.main.GetComponent<vp_FPSCamera>().enabled);
		Assert.True(action.shooter.turnOff);
		Assert.Equal(0, game.GetComponent<Footsteps>().vol);
		Saw("sound _Chopin");
		Saw("_Player animation ");
		Assert.Equal(new Vector3(-47.9f, 8.33f, -43), Camera.main.transform.parent.position);
		Assert.False(GameObject.Find("Delayed"));
		// EyeClose appears within 5 seconds, and TheEnd is added only between 5 and 8 seconds.
		Host.Run(5);
		Assert.NotNull(GameObject.Find("EyeClose(Clone)"));
		NotSaw("level TheEnd added");
		Host.Run(3);
		Saw("level TheEnd added");
	}

	[Fact]
	public void CleaningRobot () {
		Program.Rig();
		GameObject robot = Program.Interact("CleanRobot", 0, 1.5f, 2);
		robot.AddComponent<AudioSource>();
		robot.AddComponent<Animation>();
		Light light = Program.Make("RobotLight", 0, 1.5f, 2, robot.transform).AddComponent<Light>();
		// Light, agent and CleanRobot script start off, and using the robot is expected to turn
		// them on.
		light.enabled = false;
		NavMeshAgent agent = robot.AddComponent<NavMeshAgent>();
		agent.enabled = false;
		CleanRobot script = robot.AddComponent<CleanRobot>();
		script.enabled = false;
		script.navAgent = agent;
		script.theDestination = new Vector3(20, 0.5f, 2);
		robot.AddComponent<ButtonDoor>().door = Make("RobotSpeaker");
		GameObject.Find("RobotSpeaker").AddComponent<AudioSource>();

		// Using the robot plays its speaker. A frame later it is untagged, its script and light
		// are on and its animation has played, and by 2 seconds the agent is on and heading for
		// theDestination.
		Use("CleanRobot");
		Saw("sound RobotSpeaker");
		Host.Frame();
		Assert.Equal("Untagged", robot.tag);
		Assert.True(script.enabled && light.enabled);
		Saw("CleanRobot animation ");
		Host.Run(2);
		Assert.True(agent.enabled);
		Assert.Equal(new Vector3(20, 0.5f, 2), agent.destination);
		Host.Run(3);
		// The test expects the agent to move at 3.5 units a second, so velocity divided by 3.5 is
		// a unit vector that should match the robot's forward.
		Vector3 heading = agent.velocity * (1 / 3.5f);
		Assert.True(Vector3.Distance(heading, robot.transform.forward) < 0.01f);
		// After 10 seconds in all, the destination is a point within x 13 to 28 and z −25 to 31.
		Host.Run(5);
		Assert.InRange(agent.destination.x, 13, 28);
		Assert.InRange(agent.destination.z, -25, 31);
	}

	[Fact]
	public void FadeTest () {
		Action action = Program.Rig();
		Program.Interact("doTest", 0, 1.5f, 2);
		// doTest makes an EyeCloseOpen copy with the white face and sets busy, which is still on
		// at 1.5 seconds and off by 2.5.
		Use("doTest");
		Assert.True(action.busy);
		Assert.Equal(action.white, GameObject.Find("EyeCloseOpen(Clone)").GetComponent<EyeCloseOpen>().face);
		Host.Run(1.5f);
		Assert.True(action.busy);
		Host.Run(1);
		Assert.False(action.busy);
	}
}
