using UnityEngine;
using UnityEngine.UI;

public class level1completion : MonoBehaviour {

    public GameObject LevelCompleted;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider collider)
    {
           
        // Only an object named exactly Tractor_01 counts; time is frozen before the completion
        // panel appears.
        if (collider.gameObject.name == "Tractor_01")
        {
            Time.timeScale = 0;
            LevelCompleted.gameObject.SetActive(true);
            Debug.Log("Level Completed");
        }
    }
}
