using UnityEngine;
using Xunit;

//jobs 1 to 16 of shared/jobs.md: the player's interactions, through Action on the example's rig
public class PlayerTests : Scene {

	[Fact]
	public void Job01_LookPromptAndHighlight () {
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

		Program.Look("OfficeDoor");
		Host.Run(0.1f);
		Assert.Equal("", action.interactText.text);
		Assert.False(action.car2.activeSelf);
		Assert.Null(GameObject.Find("OfficePaper(Clone)"));
	}

	[Fact]
	public void Job02_OfficeGunPaperAndDoor () {
		Action action = Program.Office();
		GameObject door = GameObject.Find("OfficeDoor");
		action.theOfficePaper = Make("PaperOnDesk");
		action.theOfficePaper.SetActive(false);
		door.tag = "Interact";
		Use("OfficeDoor");
		Host.Frame();
		Assert.Equal("Office", Application.loadedLevelName);
		door.tag = "Untagged";

		Use("OfficePropGun");
		Assert.Null(GameObject.Find("OfficePropGun"));
		Assert.True(action.hasgunText.activeSelf);
		Host.Run(action.delaytime);
		Assert.True(action.theOfficePaper.activeSelf);

		Use("OfficePaper");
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

		Use("OfficeDoor");
		Saw("_Game GUITexture on");
		Host.Frame();
		Assert.Equal("Road", Application.loadedLevelName);
	}
}
