// Stand-in for the Sample Assets' CrossPlatformInput: it reads the stand-in engine's Input.
using UnityEngine;

public static class CrossPlatformInput
{
    public static float GetAxis(string name) => Input.GetAxis(name);
    public static bool GetButton(string name) => Input.GetButton(name);
}
