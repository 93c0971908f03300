/*
 * Turns a dragged object into a virtual stick. A press records the offset between the object and
 * the pointer on a plane facing the camera, dragging moves the object within radius of its start
 * position, and releasing snaps it back. GetPosition reports that displacement divided by radius,
 * so its length never exceeds 1. On iPhone and Android only a touch that begins on this object's
 * collider is tracked, by finger id. On other platforms the left mouse button drives it from any
 * screen position.
 */
using UnityEngine;

public class AnimalJoystick : MonoBehaviour {
	
	public float radius = 3.0f;
	/// <summary>
	/// A value of -1 means no finger is tracked. It is set back to -1 when the tracked touch ends
	/// or is cancelled.
	/// </summary>
	private float fingerId = -1.0f;
	private Vector3 oldPosition;
	public GameObject cameraObject;
	Camera _camera;
	private float dist;
	// Use this for initialization
	void Start () {
		// The start position is the stick's centre, captured once, and every drag and release is
		// measured from it.
		oldPosition = transform.position;
		_camera = cameraObject.GetComponent<Camera>();
	}

	
	// Update is called once per frame
	void Update () {
		if( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android ){
			for(int i = 0; i < Input.touchCount; i ++){
				ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);
				if(Input.GetTouch(i).phase == TouchPhase.Began && Physics.Raycast(ray,out hit) && hit.collider != null && hit.collider.transform == transform){
					fingerId = Input.GetTouch(i).fingerId;
					OnMouseDownEvent(Input.GetTouch(i).position);
				}
				if(Input.GetTouch(i).phase == TouchPhase.Moved){
					if(Input.GetTouch(i).fingerId == fingerId){
						OnMouseDragEvent(Input.GetTouch(i).position);
					}
				}
				if(Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled){
					if(Input.GetTouch(i).fingerId == fingerId){
						OnMouseUpEvent(Input.GetTouch(i).position);
						fingerId = -1.0f;
					}
				}
			}
		}
		else{
			
			ray = _camera.ScreenPointToRay(Input.mousePosition);
			if(Input.GetMouseButtonDown(0)){
				OnMouseDownEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
			}
			if(Input.GetMouseButton(0)){
				OnMouseDragEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
			}
			if(Input.GetMouseButtonUp(0)){
				OnMouseUpEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
			}
		}
	}
	
	/// <summary>
	/// Example: with radius 3 and the knob 1.5 units to the right of centre, x is 0.5. A knob held
	/// at the rim gives a vector of length 1.
	/// </summary>
	public Vector3 GetPosition(){
		return (transform.position - oldPosition) / radius;
	}
	
	private Plane plane;
	private float distanceOffset;
	private Vector3 v3Offset;
	
	private Ray ray;
	private RaycastHit hit;
	
	private void OnMouseDownEvent(Vector2 touch){
		
		// The drag plane passes through the knob and faces the camera, so later pointer rays are
		// projected at the knob's depth.
		plane.SetNormalAndPosition(_camera.transform.forward,transform.position);
		Ray ray = _camera.ScreenPointToRay(touch);
		float enter;
		plane.Raycast(ray,out enter);
		v3Offset = transform.position - ray.GetPoint(enter);
	}
	
	private void OnMouseDragEvent(Vector2 touch){
		Ray ray = _camera.ScreenPointToRay(touch);
		
		float enter;
		plane.Raycast(ray,out enter);
		Vector3 v3CurWorldPos = ray.GetPoint( enter );
		Vector3 v3CurWorldPosOffset = v3CurWorldPos + v3Offset;
		Vector3 v3DeltaPos = ( v3CurWorldPosOffset - oldPosition);
		// Clamping keeps the knob within radius of the centre. A drag 6 units away with radius 3
		// stops 3 units out, in the same direction.
		transform.position = oldPosition + Vector3.ClampMagnitude( v3DeltaPos, radius);
	}
	
	private void OnMouseUpEvent(Vector2 touch){
		transform.position = oldPosition;
	}
}
