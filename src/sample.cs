using UnityEngine;

public class sample : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// This only logs the name and tag of whatever enters this trigger.
    /// </summary>
    void OnTriggerEnter(Collider collider)
    {
        Debug.Log("collider nme = " + collider.name + " colllider tag = " + collider.tag);
    }
}
