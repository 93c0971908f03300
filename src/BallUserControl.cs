using UnityEngine;


/// <summary>
/// Input is sampled every frame in Update, but only the values from the latest Update reach the
/// ball in FixedUpdate.
/// </summary>
public class BallUserControl : MonoBehaviour
{
    private Ball ball;                          // Reference to the ball controller.
    private Vector3 move;
    private Transform cam;                      // A reference to the main camera in the scenes transform
    private Vector3 camForward;                   // The current forward direction of the camera
    
    private bool jump;                          // Whether the jump button is currently pressed



    private void Awake()
    {
        // Get the ball component
        ball = GetComponent<Ball>();

        // Set up the reference.
        if (Camera.main != null)
        {
            cam = Camera.main.transform;
        }
        else
        {
            Debug.LogWarning(
                "Warning: no main camera found. Ball needs a Camera tagged \"MainCamera\", for camera-relative controls.");
            // we use world-relative controls in this case, which may not be what the user wants, but hey, we warned them!

        }
    }


    private void Update() {
        
        
        
        // Read the inputs.
        jump = CrossPlatformInput.GetButton("Jump");
        float h = CrossPlatformInput.GetAxis("Horizontal");
        float v = CrossPlatformInput.GetAxis("Vertical");
		
        // Calculate the movement direction relatively to the camera.
        if (cam != null)
        {
            // calculate camera relative direction to move:
            camForward = Vector3.Scale(cam.forward, new Vector3(1, 0, 1)).normalized;
            // The camera forward is flattened onto the ground plane so camera pitch does not slow
            // the ball. Normalizing makes any stick tilt full strength, and zero input stays zero.
            move = (v*camForward + h*cam.right).normalized;
        }
        else
        {
            // Without a main camera, stick up always means world +Z.
            move = (v*Vector3.forward + h*Vector3.right).normalized;
        }
    }

    private void FixedUpdate()
    {
        ball.Move(move, jump);
    }
}
