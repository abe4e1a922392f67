using UnityEngine;

//lives of the player or of a security camera

public class Life : MonoBehaviour {

	public int lives = 1;
	public GameObject killer;
	public Transform reset5;
	
	public Color redColor = Color.red;
	public Color greenColor = Color.green;
	public Color currentColor;
	
	void Start () {
	
		currentColor = greenColor;
	}
	
	void Update () {
	
		//player out of lives, start the level again
		if(lives <= 0 && transform.name == "_Player"){
			// Runs every frame while lives stay at or below zero, and only on _Player.
			Application.LoadLevel(Application.loadedLevelName);
		}
	}
}
