/*
 * Places three cameras' viewports on screen. Each button handler sets its camera's normalized rect
 * and raises a static flag, and Update then reassigns that rect once and clears the flag. Update
 * checks back, right, then left, so it handles at most one flag per frame.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
	
	public Camera backCam;
	public Camera rightCam;
	public Camera leftCam;
	public static bool isBackCam =false;
	
	public static bool isRightCam;
	public static bool isLeftCam;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	if(isBackCam)
		{
			// Rect values are normalized viewport fractions. The back view starts 35% across and
			// 62% up the screen.
			backCam.rect = new Rect(0.35f,0.62f,0.32f,1);
		    isBackCam = false;
		}
		else if(isRightCam)
		{
			rightCam.rect = new Rect(0.81f, 0.39f, 0.16f, 0.21f);
			isRightCam = false;
		}
		else if (isLeftCam)
		{
			leftCam.rect = new Rect(0.03f, 0.39f, 0.16f, 0.21f);
			isLeftCam = false;
		}
	}
	
	
	public void onBakCam()
	{
		isBackCam = true;
		backCam.rect = new Rect(0.35f,0.62f,0.32f,1);
		
	}
	
	public void onRightCam()
	{
		Debug.Log("right pressed");
		isRightCam = true;
		rightCam.rect = new Rect(0.81f, 0.39f, 0.16f, 0.21f);
		 
	}
	
	public void onLeftCam()
	{
		Debug.Log("left pressed");
		isLeftCam = true;
		leftCam.rect = new Rect(0.03f, 0.39f, 0.16f, 0.21f);
		
	}
}
