// Stand-in for the Sample Assets' rolling ball: it moves along a direction and jumps from the
// ground, with gravity bringing it back down; no rolling physics.
using UnityEngine;

public class Ball : MonoBehaviour
{
    public float movePower = 5;
    public float jumpPower = 2;
    const float Gravity = 9.81f;
    float upSpeed;

    /// <summary>A jump starts only while a ray 1 unit down finds ground.</summary>
    public void Move(Vector3 moveDirection, bool jump)
    {
        transform.position += moveDirection * movePower * Time.deltaTime;
        RaycastHit hit;
        if (jump && upSpeed == 0 && Physics.Raycast(transform.position, Vector3.down, out hit, 1))
            upSpeed = jumpPower;
        float rest = collider ? collider.HalfSize.y : 0;
        upSpeed -= Gravity * Time.deltaTime;
        float rise = upSpeed * Time.deltaTime;
        if (rise < 0 && Physics.Raycast(transform.position, Vector3.down, out hit, rest - rise))
        {
            transform.position += Vector3.down * (hit.distance - rest);
            upSpeed = 0;
        }
        else
            transform.position += Vector3.up * rise;
    }
}
