/*
 * Static flags shared by all scenes: the chosen control scheme, music on or off, and pause,
 * completion or failure.
 */
using UnityEngine;

public class GamePlayValues : MonoBehaviour {
	public static bool isButtonsConrtol;
	public static bool isSteeringConrtol = true;
	public static bool isAccelerometerConrtol;
	public static bool isMusicOn = true;
	public static bool isGamePaused = false;
	public static bool islevelCompleted = false;
	public static bool isLevelFailed = false;
}
