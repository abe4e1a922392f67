using UnityEngine;
using Xunit;

//the scripts beside Action, each on an object as a level would hold it
public class ScriptTests : Scene {

	[Fact]
	public void Job13_KeypadAndGate () {
		Program.Rig();
		GUIText display = Make("Display").AddComponent<GUIText>();
		GameObject[] buttons = new GameObject[4];
		for(int i = 0; i < 4; i++){
			buttons[i] = Program.Interact("numpad", i - 1.5f, 1.5f, 2);
			buttons[i].AddComponent<AudioSource>();
			buttons[i].renderer.material.color = Color.black;
			PadButton pad = buttons[i].AddComponent<PadButton>();
			pad.gText = display;
			pad.number = i + 1;
		}
		Gate gate = Make("Gate").AddComponent<Gate>();
		gate.gameObject.AddComponent<AudioSource>();
		gate.pads = new PadButton[] { buttons[2].GetComponent<PadButton>() };
		gate.gateSphere = Make("Sphere").AddComponent<Animation>();
		gate.theGate = Make("TheGate");
		gate.theGate.AddComponent<Collider>();

		foreach(int i in new int[] { 3, 2, 1, 0, 0, 1, 2, 3 }){
			Camera.main.transform.LookAt(buttons[i].transform.position);
			Key(KeyCode.E);
			Assert.Equal(Color.white, buttons[i].renderer.material.color);
			Host.Run(0.1f);
			Assert.Equal(Color.black, buttons[i].renderer.material.color);
			if(display.text == "4321"){
				Host.Run(0.5f);
				Assert.Equal("", display.text);
			}
		}
		Assert.Equal("1234", display.text);
		Assert.Null(gate.theGate.collider);
		Saw("Sphere animation ");
		Saw("sound Gate");
		Host.Run(2.2f);
		Assert.NotNull(gate.theGate.GetComponent<MeshCollider>());
	}

	[Fact]
	public void Job21_SecurityCameras () {
		Program.Rig();
		GameObject cam = Make("SecurityCam");
		cam.transform.position = new Vector3(0, 1, 10);
		cam.AddComponent<Renderer>().materials = new Material[] { new Material(), new Material(), new Material() };
		cam.AddComponent<Life>().redColor = Color.black;
		cam.AddComponent<CameraDetect>().player = GameObject.Find("_Player").transform;
		Host.Frame();
		Assert.Equal(Color.black, cam.renderer.materials[2].color);
		Program.Interact("Wall", 0, 1, 5);
		Host.Frame();
		Assert.Equal(Color.green, cam.renderer.materials[2].color);
	}

	[Fact]
	public void Job22_BulletsAndLives () {
		Program.Rig();
		GameObject player = GameObject.Find("_Player");
		player.GetComponent<Life>().lives = 3;
		GameObject bullet = Make("Bullet");
		bullet.AddComponent<Bullet>();
		Host.Send(bullet, "OnCollisionEnter", new Collision { transform = player.transform });
		Host.Send(bullet, "OnTriggerEnter", player.collider);
		Host.Frame();
		Assert.Equal(1, player.GetComponent<Life>().lives);
		Assert.Equal(bullet, player.GetComponent<Life>().killer);
		NotSaw("level Office");
		Host.Send(bullet, "OnTriggerStay", player.collider);
		Host.Frame();
		Saw("level Office");
		Assert.Null(GameObject.Find("_Player"));
	}

	[Fact]
	public void Job23_People () {
		Program.Rig();
		GameObject man = Make("Cop");
		man.transform.position = new Vector3(5, 0, 0);
		man.tag = "Respawn";
		man.AddComponent<Animation>();
		MoveMan mover = man.AddComponent<MoveMan>();
		man.AddComponent<LookAtCameraYonly>();
		man.AddComponent<AniCheck>().manMover = mover;
		Host.Frame();
		Assert.Equal(-1, man.transform.forward.x, 3);
		Assert.False(man.animation.isPlaying);
		mover.speed = 2;
		Host.Run(1);
		Assert.True(man.animation.isPlaying);
		Assert.False(man.GetComponent<LookAtCameraYonly>().enabled || man.GetComponent<AniCheck>().enabled);
		Assert.Equal(2, man.transform.position.z, 0);
	}
}
