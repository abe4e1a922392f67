/*
 * Each time the scheduled time passes, makes a copy of car, names it "NPCCar", activates it and
 * schedules the next one.
 */
using UnityEngine;

//Spawns cars

public class CarSpawner : MonoBehaviour {

	public GameObject car;
	private float nextCar;
	public float spawnRate = 1.5f;
	
	void Update () {
		if(Time.time > nextCar){
			// Random.Range with ints excludes 4, so the gap between cars is 1.5, 2.5, 3.5 or 4.5
			// seconds.
			spawnRate = 1.5f + Random.Range(0,4);
			nextCar = Time.time + spawnRate;
			GameObject tempCar = Instantiate(car) as GameObject;
			tempCar.transform.name = "NPCCar";
			tempCar.SetActive(true);
		}
	}
}
