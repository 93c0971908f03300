/*
 * On each trigger contact with a collider tagged back, adds a hinge joint that turns about the
 * local y axis within ±50 degrees and links this object to connectedBody's rigidbody, then hides
 * rectangle1.
 */
using UnityEngine;

public class HingeJointScript : MonoBehaviour 
{
	HingeJoint temphinge;
	public GameObject connectedBody;
	public GameObject rectangle1;
		// Use this for initialization
	void Start () 
	{
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "back")
		{
			temphinge = gameObject.AddComponent<HingeJoint>();
			temphinge.connectedBody = connectedBody.rigidbody;
			temphinge.anchor = new Vector3(0, -6.24f, -139.9f);
			temphinge.axis = new Vector3(0,1,0);
		    temphinge.autoConfigureConnectedAnchor =true;
		    JointLimits limits = temphinge.limits;
		    limits.min = -50;
		    limits.max = 50;
		    temphinge.limits = limits;
		    temphinge.useLimits = true;
		    rectangle1.gameObject.SetActive(false);
		}
		
	}
}
