using UnityEngine;

public class BarrierScript : MonoBehaviour {
	
	public GameObject levelFailed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	//this method will execute when the tractor or its trailer touches the barrier in a level,
	//the level is then marked as failed.
	void OnCollisionEnter(Collision collision){
		// Matching is by exact object name, so renaming the tractor or trailer in a scene stops
		// this barrier from failing the level.
		if (collision.transform.name == "Tractor_01" || collision.transform.name == "trailor")
		{
			GamePlayValues.isLevelFailed = true;
		}
		
	}
}
