/*
 * drives each game script through Host frames, timed runs, key presses and sent messages, then
 * checks component state or the log lines that Saw reads. A test builds its objects with Make or
 * Program.Make, fills the public fields the way a level would, and often calls Program.Rig first.
 * Time moves only when a test calls Host.Frame, Host.Run or Key, so every assertion is placed
 * after the step that should cause it. Scene's constructor has already started the Office scene.
 */
using UnityEngine;
using Xunit;

//the scripts beside Action, each on an object as a level would hold it
public class ScriptTests : Scene {

	[Fact]
	public void KeypadAndGate () {
		Program.Rig();
		GUIText display = Make("Display").AddComponent<GUIText>();
		GameObject[] buttons = new GameObject[4];
		for(int i = 0; i < 4; i++){
			// the four pads sit at x -1.5, -0.5, 0.5 and 1.5, so LookAt below picks one pad at a
			// time
			buttons[i] = Program.Interact("numpad", i - 1.5f, 1.5f, 2);
			buttons[i].AddComponent<AudioSource>();
			buttons[i].renderer.material.color = Color.black;
			PadButton pad = buttons[i].AddComponent<PadButton>();
			pad.gText = display;
			pad.number = i + 1;
		}
		Gate gate = Make("Gate").AddComponent<Gate>();
		gate.gameObject.AddComponent<AudioSource>();
		// only the third pad, whose number is 3, is handed to the gate
		gate.pads = new PadButton[] { buttons[2].GetComponent<PadButton>() };
		gate.gateSphere = Make("Sphere").AddComponent<Animation>();
		gate.theGate = Make("TheGate");
		gate.theGate.AddComponent<Collider>();

		// indexes 3,2,1,0 type 4321, which must clear after half a second; 0,1,2,3 then type the
		// 1234 that the asserts after the loop expect
		foreach(int i in new int[] { 3, 2, 1, 0, 0, 1, 2, 3 }){
			Camera.main.transform.LookAt(buttons[i].transform.position);
			Key(KeyCode.E);
			Assert.Equal(Color.white, buttons[i].renderer.material.color);
			// a press flashes the pad white, and it must be black again within 0.1 s
			Host.Run(0.1f);
			Assert.Equal(Color.black, buttons[i].renderer.material.color);
			// true once, right after the fourth press
			if(display.text == "4321"){
				Host.Run(0.5f);
				Assert.Equal("", display.text);
			}
		}
		Assert.Equal("1234", display.text);
		// the plain collider is gone at once, while the MeshCollider is only expected 2.2 s later
		Assert.Null(gate.theGate.collider);
		Saw("Sphere animation ");
		Saw("sound Gate");
		Host.Run(2.2f);
		Assert.NotNull(gate.theGate.GetComponent<MeshCollider>());
	}

	[Fact]
	public void SecurityCameras () {
		Program.Rig();
		GameObject cam = Make("SecurityCam");
		cam.transform.position = new Vector3(0, 1, 10);
		cam.AddComponent<Renderer>().materials = new Material[] { new Material(), new Material(), new Material() };
		// redColor is black so the two states differ: black with nothing in the way, green once a
		// wall at z 5 stands between the camera at z 10 and the player
		cam.AddComponent<Life>().redColor = Color.black;
		cam.AddComponent<CameraDetect>().player = GameObject.Find("_Player").transform;
		Host.Frame();
		Assert.Equal(Color.black, cam.renderer.materials[2].color);
		Program.Interact("Wall", 0, 1, 5);
		Host.Frame();
		Assert.Equal(Color.green, cam.renderer.materials[2].color);
	}

	[Fact]
	public void BulletsAndLives () {
		Program.Rig();
		GameObject player = GameObject.Find("_Player");
		player.GetComponent<Life>().lives = 3;
		GameObject bullet = Make("Bullet");
		bullet.AddComponent<Bullet>();
		// two hits take lives from 3 down to 1 and record the bullet as killer, with no reload yet
		Host.Send(bullet, "OnCollisionEnter", new Collision { transform = player.transform });
		Host.Send(bullet, "OnTriggerEnter", player.collider);
		Host.Frame();
		Assert.Equal(1, player.GetComponent<Life>().lives);
		Assert.Equal(bullet, player.GetComponent<Life>().killer);
		NotSaw("level Office");
		// the third contact, through OnTriggerStay, must log the Office reload and remove _Player
		Host.Send(bullet, "OnTriggerStay", player.collider);
		Host.Frame();
		Saw("level Office");
		Assert.Null(GameObject.Find("_Player"));
	}

	[Fact]
	public void People () {
		Program.Rig();
		GameObject man = Make("Cop");
		man.transform.position = new Vector3(5, 0, 0);
		man.tag = "Respawn";
		man.AddComponent<Animation>();
		MoveMan mover = man.AddComponent<MoveMan>();
		man.AddComponent<LookAtCameraYonly>();
		man.AddComponent<AniCheck>().manMover = mover;
		Host.Frame();
		// standing at x 5, the man is turned so that forward points along -x
		Assert.Equal(-1, man.transform.forward.x, 3);
		// speed starts at 0, so no animation plays yet
		Assert.False(man.animation.isPlaying);
		mover.speed = 2;
		Host.Run(1);
		Assert.True(man.animation.isPlaying);
		Assert.False(man.GetComponent<LookAtCameraYonly>().enabled || man.GetComponent<AniCheck>().enabled);
		// speed 2 for one second moves the man 2 along z, and the facing and check scripts switch
		// themselves off
		Assert.Equal(2, man.transform.position.z, 0);
	}

	[Fact]
	public void ScreenFades () {
		// no Program.Rig here; the fades only need the clock
		Make("Close").AddComponent<EyeClose>();
		Make("Open").AddComponent<EyeOpen>().delay = true;
		EyeCloseOpen closeOpen = Make("CloseOpen").AddComponent<EyeCloseOpen>();
		EyeClose finish = Make("Finish").AddComponent<EyeClose>();
		finish.finishGame = true;
		finish.stop = false;
		DelayEyeClose delayed = Make("Delayed").AddComponent<DelayEyeClose>();
		delayed.waitTime = 3.5f;
		delayed.musicFader = Make("Music");
		delayed.musicFader.AddComponent<Animation>();
		delayed.derp = Make("Load").AddComponent<EyeClose>();
		delayed.derp.enabled = false;
		delayed.derp.wantToLoad = true;
		delayed.derp.currentLevel = "Office";
		delayed.derp.levelToLoad = "Road";
		// one second into the fade, GUI alpha is near half
		Host.Run(1);
		Assert.InRange(GUI.color.a, 0.4f, 0.6f);
		Host.Run(1.1f);
		Assert.Null(GameObject.Find("Close"));
		Assert.True(closeOpen.halfway);
		// finishGame adds TheEnd to the scene
		Saw("level TheEnd added");
		// at 5.1 s the 3.5 s wait has passed, so the music is faded and the loader enabled, but
		// the level is still Office until the next second
		Host.Run(3);
		Assert.Null(GameObject.Find("Open") ?? GameObject.Find("CloseOpen"));
		Saw("Music animation AudioOff");
		Assert.True(delayed.derp.enabled);
		Assert.Equal("Office", Application.loadedLevelName);
		Host.Run(1);
		Assert.Equal("Road", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsKeys () {
		Program.Rig();
		Light light = Make("Lamp").AddComponent<Light>();
		light.tag = "Light";
		Keys keys = GameObject.Find("_Game").GetComponent<Keys>();
		// vol2 is the level that M unmutes back to
		keys.vol2 = 0.5f;
		// the first frame turns every effect on and gives objects tagged Light soft shadows
		Host.Frame();
		Assert.True(keys.antiAlias.enabled && keys.sunShafts.enabled && keys.ssaoEffect.enabled);
		Assert.Equal(LightShadows.Soft, light.shadows);
		// F1 drops those effects and goes to hard shadows, but leaves depth of field on
		Key(KeyCode.F1);
		Assert.False(keys.antiAlias.enabled || keys.sunShafts.enabled || keys.ssaoEffect.enabled);
		Assert.True(keys.depthField.enabled);
		Assert.Equal(LightShadows.Hard, light.shadows);
		Key(KeyCode.F2);
		Assert.True(keys.antiAlias.enabled);
		// M mutes, and a second M restores vol2, 0.5
		Key(KeyCode.M);
		Assert.Equal(0, AudioListener.volume);
		Key(KeyCode.M);
		Assert.Equal(0.5f, AudioListener.volume);
		// P only logs the full 1920x1080 screen as a web player
		Application.isWebPlayer = true;
		Key(KeyCode.P);
		Saw("screen 1920x1080 full");
		// after 3 s EndGame2 must have made an EyeClose fade, silenced the listener and quit
		keys.StartCoroutine("EndGame2");
		Host.Run(3);
		Assert.NotNull(GameObject.Find("EyeClose(Clone)"));
		Assert.True(AudioListener.volume <= 0);
		Saw("quit");
		// as editor, O loads the next level by index
		Application.isEditor = true;
		int level = Application.loadedLevel;
		Key(KeyCode.O);
		Assert.Equal(level + 1, Application.loadedLevel);

		Host.Start("EndCops");
		Program.Rig();
		// EndCops makes the fade on its own after 10 s, and TheEnd loads 4 s later
		Host.Run(10.1f);
		Assert.NotNull(GameObject.Find("EyeClose(Clone)"));
		Host.Run(4);
		Assert.Equal("TheEnd", Application.loadedLevelName);
	}

	[Fact]
	public void Flashlight () {
		Flashlight torch = Make("Torch").AddComponent<Flashlight>();
		torch.gameObject.AddComponent<Light>().enabled = false;
		torch.gameObject.AddComponent<AudioSource>();
		torch.clips = new AudioClip[] { new AudioClip { name = "on" }, new AudioClip { name = "off" } };
		torch.missionPaper = Make("Paper");
		torch.missionPaper.AddComponent<GUITexture>();
		// the paper texture is on, so F is ignored
		Key(KeyCode.F);
		Assert.False(torch.light.enabled);
		torch.missionPaper.guiTexture.enabled = false;
		// clips[0] plays on switching on and clips[1] on switching off
		Key(KeyCode.F);
		Assert.True(torch.light.enabled);
		Saw("sound on");
		Key(KeyCode.F);
		Assert.False(torch.light.enabled);
		Saw("sound off");
	}

	[Fact]
	public void Footsteps () {
		Footsteps steps = Make("Steps").AddComponent<Footsteps>();
		AudioSource sound = steps.gameObject.AddComponent<AudioSource>();
		steps.vol = 0.8f;
		steps.missionPaper = Make("Paper");
		steps.missionPaper.AddComponent<GUITexture>().enabled = false;
		// the first frame of walking sets vol, 0.8, and the next frame brings it to 0
		Host.Axis("Vertical", -1);
		Host.Frame();
		Assert.Equal(0.8f, sound.volume);
		Host.Frame();
		Assert.Equal(0, sound.volume);
		Host.Axis("Horizontal", 1);
		// crouching with C keeps the steps silent
		Key(KeyCode.C);
		Assert.Equal(0, sound.volume);
		// with the paper shown, moving stays silent
		steps.missionPaper.guiTexture.enabled = true;
		Host.Axis("Horizontal", 1);
		Host.Frame();
		Assert.Equal(0, sound.volume);
	}

	[Fact]
	public void BlinkingLasers () {
		BlinkLasers blink = Make("Lasers").AddComponent<BlinkLasers>();
		blink.laserChild = new GameObject[] { Make("Laser") };
		blink.clip = blink.gameObject.AddComponent<AudioSource>();
		blink.wait = 1;
		blink.wait2 = 2;
		// wait 1 turns the laser off at volume 0.1, wait2 2 turns it on again at volume 1 near 3.1
		// s, and it is off again near 5.1 s
		Host.Run(1.1f);
		Assert.False(blink.laserChild[0].activeSelf);
		Assert.Equal(0.1f, blink.clip.volume);
		Host.Run(2);
		Assert.True(blink.laserChild[0].activeSelf);
		Assert.Equal(1, blink.clip.volume);
		Host.Run(2);
		Assert.False(blink.laserChild[0].activeSelf);
	}

	[Fact]
	public void CarSpawner () {
		CarSpawner spawner = Make("Spawner").AddComponent<CarSpawner>();
		spawner.car = Make("Car");
		spawner.car.tag = "Finish";
		// the inactive template car carries the Finish tag that the count below uses
		spawner.car.SetActive(false);
		Host.Frame();
		Assert.NotNull(GameObject.Find("NPCCar"));
		Host.Run(9);
		// after 9 s the count is checked as a range, 3 to 7, rather than an exact number
		Assert.InRange(GameObject.FindGameObjectsWithTag("Finish").Length, 3, 7);
	}

	[Fact]
	public void DelayedStartAndClouds () {
		DelayStart delay = Make("Delay").AddComponent<DelayStart>();
		delay.theObject = Make("Thing");
		delay.theObject.SetActive(false);
		Clouds clouds = Make("Clouds").AddComponent<Clouds>();
		clouds.gameObject.AddComponent<Renderer>();
		clouds.speed = 0.1f;
		// at 0.9 s the object is still inactive and the clouds at speed 0.1 show an offset x of
		// 4.5; by 1.1 s the object is active
		Host.Run(0.9f);
		Assert.False(delay.theObject.activeSelf);
		Assert.Equal(4.5f, clouds.renderer.material.mainTextureOffset.x, 3);
		Host.Run(0.2f);
		Assert.True(delay.theObject.activeSelf);
	}

	[Fact]
	public void FlickerTexts () {
		FlickerText flicker = Make("Flicker").AddComponent<FlickerText>();
		flicker.gameObject.AddComponent<GUIText>();
		flicker.gameObject.AddComponent<AudioSource>();
		flicker.theText = "RUN";
		flicker.waitTime = 1;
		FlickerTextM flickerM = Make("FlickerM").AddComponent<FlickerTextM>();
		TextMesh mesh = flickerM.gameObject.AddComponent<TextMesh>();
		flickerM.theText = "RUN";
		flickerM.waitTime = 1;
		// the two flickers start opposite, the GUIText showing RUN and the TextMesh empty, and
		// they swap after one second
		Host.Frame();
		Assert.Equal("RUN", flicker.guiText.text);
		Assert.Equal("", mesh.text);
		Saw("sound Flicker");
		Host.Run(1);
		Assert.Equal("", flicker.guiText.text);
		Assert.Equal("RUN", mesh.text);
	}

	[Fact]
	public void HelmetOverlayAndPaperText () {
		GUIHelmet helmet = Make("Helmet").AddComponent<GUIHelmet>();
		helmet.gameObject.AddComponent<GUITexture>();
		// PaperText is a child of the helmet, and CheckParent makes its text follow the helmet
		// texture
		GUIText text = Program.Make("PaperText", 0, 0, 0, helmet.transform).AddComponent<GUIText>();
		text.gameObject.AddComponent<CheckParent>();
		Host.Frame();
		Assert.Equal(Vector3.zero, helmet.transform.localScale);
		// the inset is one pixel wider than the screen, and the local scale is zero
		Assert.Equal(new Rect(0, 0, Screen.width + 1, Screen.height), helmet.guiTexture.pixelInset);
		Assert.True(text.enabled);
		helmet.guiTexture.enabled = false;
		Host.Frame();
		Assert.False(text.enabled);
	}

	[Fact]
	public void GunLightAndHitSound () {
		Light muzzle = Make("Muzzle").AddComponent<Light>();
		muzzle.gameObject.AddComponent<GunLight>();
		HitSound hit = Make("Crate").AddComponent<HitSound>();
		hit.gameObject.AddComponent<AudioSource>();
		hit.randAudio = new AudioClip[] { new AudioClip { name = "thud" }, new AudioClip { name = "bang" } };
		hit.maxLength = 1;
		// this first collision must play no sound; after maxLength, 1 s, one plays thud
		Host.Send(hit.gameObject, "OnCollisionEnter", null);
		NotSaw("sound thud");
		Host.Run(1.1f);
		// the muzzle light is off within 1.1 s
		Assert.False(muzzle.enabled);
		Host.Send(hit.gameObject, "OnCollisionEnter", null);
		Saw("sound thud");
	}

	[Fact]
	public void KillChildrenAndFarShadows () {
		GameObject parent = Make("Parent");
		parent.AddComponent<KillChildren>();
		Program.Make("Child", 0, 0, 0, parent.transform);
		Program.Make("Child", 0, 0, 0, parent.transform);
		KillShadow shadow = Make("Tree").AddComponent<KillShadow>();
		shadow.gameObject.AddComponent<Renderer>();
		shadow.player = Program.Make("Player", 200, 0, 0);
		// the first frame leaves one of the two children; with the player at x 200 the tree has no
		// shadows
		Host.Frame();
		Assert.Equal(1, parent.transform.GetChildCount());
		Assert.False(shadow.renderer.receiveShadows || shadow.renderer.castShadows);
		shadow.player.transform.position = new Vector3(100, 0, 0);
		Host.Frame();
		// the second frame leaves no child, yet one Child is still found with no parent, and the
		// player at x 100 brings shadows back
		Assert.Equal(0, parent.transform.GetChildCount());
		Assert.Null(GameObject.Find("Child").transform.parent);
		Assert.True(shadow.renderer.receiveShadows && shadow.renderer.castShadows);
	}
}
