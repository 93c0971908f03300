using UnityEngine;

public class parking : MonoBehaviour {
	public GameObject levelCompleted;
	public bool isFront = false;
	public bool isBack = false;
	public bool t_isLevelCompleted = false;

	// Use this for initialization

	void Start () { 
		
	}

	void FixedUpdate() {
		
	}

	/// <summary>
	/// This trigger may be entered by the front part and the back part separately. Each sets its
	/// own flag, and leaving clears it.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		

		Debug.Log (this.transform.tag + " = Enter Trigger = " + other.collider.tag + " === Is levelCompleted = "+t_isLevelCompleted);

		if (this.transform.tag == "TrailorCollider" && other.collider.tag == "front") 
		{
			this.isFront = true;
			Debug.Log ("Front true");
		}

		else if (this.transform.tag == "TrailorCollider" && other.collider.tag == "back") 
		{
			this.isBack = true;
			Debug.Log ("back true");
		}

		// Completion needs both parts inside. The flag makes it fire once, and OnTriggerExit
		// clears isFront or isBack when that part leaves.
		if (this.isFront && this.isBack && t_isLevelCompleted == false) {
			this.t_isLevelCompleted = true;
			GamePlayValues.islevelCompleted = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.collider.tag == "front")
			this.isFront = false;
		else if (other.collider.tag == "back")
			this.isBack = false;
	}
}
