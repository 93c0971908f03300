/*
 * Makes a sprite act as a pressable button seen through a HUD camera. A press that raycasts onto
 * its collider shrinks it with an elastic iTween scale and swaps in texture2, and the release
 * restores the rest scale and texture1. TouchDown_Click_Event fires with this GameObject only when
 * the release ray again hits the pressed collider, so sliding off before letting go gives no
 * click. Android reads every touch, and other platforms use the left mouse button. Start can first
 * rescale the width and x position for the screen's aspect relative to 960×640, then records the
 * resulting scale as the rest size.
 */
using UnityEngine;

public class DialogButton : MonoBehaviour {
    public Sprite texture1;
    public Sprite texture2;
    /// <summary>
    /// True from a press on this button until its release. It decides whether the held-input branch
    /// shows the pressed look.
    /// </summary>
    private bool isTouchDown = false;
    /// <summary>
    /// When false, Update ignores all input. SetActive changes only this flag, not the GameObject's
    /// active state.
    /// </summary>
    private bool isActive = true;
    public bool hasTexture = false;
    /// <summary>
    /// A disabled button still records the press and still raises the click event, but skips the
    /// scale and sprite feedback.
    /// </summary>
    private bool disabled = false;
	
    /// <summary>
    /// Raised at most once per release. If no handler is attached, the release only restores the
    /// look.
    /// </summary>
    public event System.Action<GameObject> TouchDown_Click_Event;

    private SpriteRenderer render;

    public Camera cam;
    /// <summary>
    /// Set to this transform on a press and cleared on release, so the click requires the press and
    /// the release to hit the same collider.
    /// </summary>
    private Transform selected;
    /// <summary>
    /// The rest scale, taken in Start after any resizing. The pressed scale is px - offsetX by py -
    /// offsetY.
    /// </summary>
    private float px, py;
    
    public int Tagging;
    
    /// <summary>
    /// With the defaults, a rest scale of 1 by 1 shrinks to 0.5 by 0.5 while pressed.
    /// </summary>
    public float offsetX = 0.5f;
    public float offsetY = 0.5f;
    
    public bool MultiresPosition = true;
    public bool MultiresScale = true;
    public bool maintainAspectRation = false;

	/// <summary>
	/// Reference resolution for makeMultiresolution, which adjusts x relative to this 640/960
	/// aspect.
	/// </summary>
	public int DefaultScreenHeight = 640;
	public int DefaultScreenWidth = 960;
    // Use this for initialization
    void Start () {

        if (cam == null) {
            // With no camera assigned, the scene needs an object tagged HUDCamera that carries a
            // Camera.
            cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
        }
		
		// Only one branch runs, so the resizing is applied at most once per Start.
		if(MultiresScale && MultiresPosition){
			makeMultiresolution(true, true);
		}
		else if(MultiresPosition){
			makeMultiresolution(false, true);
		}
		else if(MultiresScale){
			makeMultiresolution(true, false);
		}
		
		// Read after resizing, so px and py match the adjusted scale and not the authored one.
		px = transform.localScale.x;
        py = transform.localScale.y;
        render = (SpriteRenderer)gameObject.GetComponent<SpriteRenderer>().renderer;

	}

    public void SetActive(bool s)
    {
        isActive = s;
    }

    public bool GetActive()
    {
        return isActive;
    }

    public void SetDisable(bool s)
    {
        disabled = s;
    }

    public bool isDisabled()
    {
        return disabled;
    }

    /// <summary>
    /// Normal and Selected let other code set the sprite without touching the scale. Both do
    /// nothing when hasTexture is false.
    /// </summary>
    public void Normal() {
        if (hasTexture)
        {
            render.sprite = texture1;
        }
    }

    public void Selected() {
        if (hasTexture)
        {
            render.sprite = texture2;
        }
    }
	
	
    // Update is called once per frame
    void Update ()
    {
        if (isActive) {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // On Android the mouse ray built above is replaced per touch and every touch is
            // checked. Any touch that ends while the button is selected therefore ends the press.
            if (Application.platform == RuntimePlatform.Android)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    ray = cam.ScreenPointToRay(touch.position);
                    if (touch.phase == TouchPhase.Began && Physics.Raycast(ray, out hit, 100) && hit.collider.transform == transform)
                    {
                        selected = transform;
                        isTouchDown = true;
                        if (!disabled)
                        {
                            if (hasTexture)
                            {
                                render.sprite = texture2;
                            }
                            iTween.ScaleTo(gameObject, iTween.Hash("x", px - offsetX, "y", py - offsetY, "time", .4f, "easetype", iTween.EaseType.easeOutElastic));
                        }
                    }

                    // While the press is held over the same collider, the pressed sprite and scale
                    // are reapplied.
                    if (touch.phase == TouchPhase.Moved && selected && !disabled)
                    {
                        if (Physics.Raycast(ray, out hit, 100) && selected == hit.collider.transform)
                        {
                            if (isTouchDown)
                            {
                                if (hasTexture)
                                {
                                    render.sprite = texture2;
                                }
                                iTween.ScaleTo(gameObject, iTween.Hash("x", px - offsetX, "y", py - offsetY, "time", .4f, "easetype", iTween.EaseType.easeOutElastic));
                            }
                            else
                            {
                                iTween.ScaleTo(gameObject, iTween.Hash("x", px, "y", py, "time", .4f, "easetype", iTween.EaseType.easeOutElastic));
                            }
                        }
                    }
                    else if (touch.phase == TouchPhase.Ended && selected)
                    {
                        if (isTouchDown)
                        {
                            isTouchDown = false;
                            if (!disabled)
                            {
                                iTween.ScaleTo(gameObject, iTween.Hash("x", px, "y", py, "time", .4f, "easetype", iTween.EaseType.easeOutElastic));
                                if (hasTexture)
                                {
                                    render.sprite = texture1;
                                }
                            }
                        }

                        // No event is raised if the release ray hits nothing, or hits a collider
                        // other than the pressed one.
                        if (Physics.Raycast(ray, out hit, 100) && TouchDown_Click_Event != null)
                        {
                            if (selected == hit.collider.transform)
                            {
                                TouchDown_Click_Event(transform.gameObject);
                            }
                        }
                        selected = null;
                    }
                }
            }
            else
            {
                // The mouse path mirrors the touch path: button 0 down, held and up stand for
                // Began, Moved and Ended. Held is true on every frame, not only when the pointer
                // moves.
                if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 100) && hit.collider.transform == transform)
                {
                    selected = transform;
                    isTouchDown = true;
                    if (!disabled)
                    {
                        if (hasTexture)
                        {
                            render.sprite = texture2;
                        }
                        iTween.ScaleTo(gameObject, iTween.Hash("x", px - offsetX, "y", py - offsetY, "time", .4f, "easetype", iTween.EaseType.easeOutElastic));
                    }
                }

                if (Input.GetMouseButton(0) && selected && !disabled)
                {
                    if (Physics.Raycast(ray, out hit, 100) && selected == hit.collider.transform)
                    {
                        if (isTouchDown)
                        {
                            if (hasTexture)
                            {
                                render.sprite = texture2;
                            }
                            iTween.ScaleTo(gameObject, iTween.Hash("x", px - offsetX, "y", py - offsetY, "time", .4f, "easetype", iTween.EaseType.easeOutElastic));
                        }
                        else
                        {
                            iTween.ScaleTo(gameObject, iTween.Hash("x", px, "y", py, "time", .4f, "easetype", iTween.EaseType.easeOutElastic));
                        }
                    }
                }
                else if (Input.GetMouseButtonUp(0) && selected)
                {
                    if (isTouchDown)
                    {
                        isTouchDown = false;
                        if (!disabled)
                        {
                            iTween.ScaleTo(gameObject, iTween.Hash("x", px, "y", py, "time", .4f, "easetype", iTween.EaseType.easeOutElastic));
                            if (hasTexture)
                            {
                                render.sprite = texture1;
                            }
                        }
                    }

                    if (Physics.Raycast(ray, out hit, 100) && TouchDown_Click_Event != null)
                    {
                        if (selected == hit.collider.transform)
                        {
                            TouchDown_Click_Event(transform.gameObject);
                        }
                    }
                    selected = null;
                }
            }
        }
    }

    /// <summary>
    /// Builds a GUI-space rectangle centred on the button's screen position, with y flipped because
    /// GUI coordinates start at the top left. Sizes pass through Utils.getX and Utils.getY.
    /// </summary>
    private Rect createRect() {
        return new Rect(cam.WorldToScreenPoint(transform.position).x - Utils.getX(render.sprite.rect.width) / 2,
                       Screen.height - cam.WorldToScreenPoint(transform.position).y - Utils.getY(render.sprite.rect.height) / 2,
                       Utils.getX(render.sprite.textureRect.width), Utils.getY(render.sprite.textureRect.height));
    }
	
	
	/// <summary>
	/// Multiplies the x scale and the x local position by (640/960) × (screen width / screen
	/// height) and leaves y and z alone. On a 1920×1080 screen the factor is 0.667 × 1.778 ≈ 1.185,
	/// so an x scale of 1 becomes about 1.185. Setting maintainAspectRation skips only the scale
	/// change, not the position change.
	/// </summary>
	public void makeMultiresolution(bool MultiresScale, bool MultiresPosition){
		
		float ScreenWidth = Screen.width;
		float ScreenHeight  = Screen.height;
	    
	    float scalefactorX = transform.localScale.x;
	    float updatedScaleFacx = scalefactorX * DefaultScreenHeight /DefaultScreenWidth * ScreenWidth / ScreenHeight;
		
		
		
		if(MultiresScale){
			if(!maintainAspectRation) {
				transform.localScale = new Vector3(updatedScaleFacx,transform.localScale.y,transform.localScale.z) ;}
		}
		
		if(MultiresPosition){
			
		float updatedXPosition = transform.localPosition.x * DefaultScreenHeight /DefaultScreenWidth * ScreenWidth / ScreenHeight;
		transform.localPosition = new Vector3(updatedXPosition,transform.localPosition.y,transform.localPosition.z);
		
			
		}
	
	}
}
