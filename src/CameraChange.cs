/*
 * Switches between a player view and a robot view on middle-click, changing which camera, body and
 * UI objects are active. Update flips CamMode between 0 and 1 and starts CamChange. It also copies
 * throwHandler.ball into robotBody every frame, so the robot body tracks the latest thrown ball.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraChange : MonoBehaviour
{
	public GameObject playerCam;
	public GameObject robotCam;
	public int CamMode = 0;
	public GameObject playerBody;
	public GameObject robotBody;
	public GameObject playerUI1;
	public GameObject PlayerUI2;
	public GameObject robotUI;
	public ThrowHandler throwHandler;

    private void Update()
    {
		if (Input.GetMouseButtonDown(2))
		{
			if (CamMode == 1)
			{
				CamMode = 0;
			}
			else
			{
				CamMode = CamMode + 1;
			}
			StartCoroutine(CamChange());
		}
		robotBody = throwHandler.ball;
    }
    IEnumerator CamChange() 
	{
		yield return new WaitForSeconds(0.01f);
		if (CamMode == 0) //Player Mode
		{
			// Puts the ball where the robot camera is, so the robot body stays at the spot the
			// robot view reached.
			robotBody.transform.position = robotCam.transform.position;
			playerCam.SetActive(true);
			robotCam.SetActive(false);
            playerBody.SetActive(false);
			robotBody.SetActive(true);
			playerUI1.SetActive(false);
			PlayerUI2.SetActive(true);
			robotUI.SetActive(false);
		}
		// Applies only while no ball is held. If a ball is held, CamMode still becomes 1 but
		// nothing changes, and the next click sets it back to 0 and applies player mode.
		if (CamMode == 1 && throwHandler.hasBall == false) // Robot Mode
		{
			robotCam.transform.position = robotBody.transform.position;
			playerBody.transform.position = playerCam.transform.position;
			playerCam.SetActive(false);
			robotCam.SetActive(true);
			playerBody.SetActive(true);
			robotBody.SetActive(false);
			playerUI1.SetActive(false);
			PlayerUI2.SetActive(false);
			robotUI.SetActive(true);
		}
	}
}
