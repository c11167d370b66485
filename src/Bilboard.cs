/*
 * Turns this object every frame to face a camera, keeping only its yaw so it stays upright. The
 * robot, player and npc flags set in the Inspector decide which camera it faces.
 */
using UnityEngine;


public class Bilboard : MonoBehaviour
{
    [SerializeField]
    private Camera cam;

    [SerializeField]
    private Camera playerCam;

    [SerializeField]
    private Camera robotCam;

    [SerializeField]
    private bool robot;

    [SerializeField]
    private bool player;

    [SerializeField]
    private bool npc;

    // Update is called once per frame
    void Update()
    {
        if (robot == true)
        {
            // Looked up by tag on every frame while robot is set, which replaces any camera
            // assigned in the Inspector.
            playerCam = GameObject.FindGameObjectWithTag("PlayerCam").GetComponent<Camera>();
            transform.LookAt(playerCam.transform);
            // Rebuilding the rotation from only the Y Euler angle removes the pitch that LookAt
            // adds, so the object turns only about the vertical axis.
            transform.rotation = Quaternion.Euler(0f, transform.rotation.eulerAngles.y, 0);
        }
        if (player == true)
        {
            robotCam = GameObject.FindGameObjectWithTag("RobotCam").GetComponent<Camera>();
            transform.LookAt(robotCam.transform);
            transform.rotation = Quaternion.Euler(0f, transform.rotation.eulerAngles.y, 0);
        }
        else
        {
            // Reached only when player is false. The npc case uses the Inspector-assigned cameras
            // and prefers playerCam, returning early, so robotCam is used only when playerCam's
            // object is inactive.
            if (player == false && robot == false && npc == true) 
            {
                if (playerCam.gameObject.activeInHierarchy == true)
                {
                    transform.LookAt(playerCam.transform);
                    transform.rotation = Quaternion.Euler(0f, transform.rotation.eulerAngles.y, 0);
                    return;
                }
                if (robotCam.gameObject.activeInHierarchy == true)
                {
                    transform.LookAt(robotCam.transform);
                    transform.rotation = Quaternion.Euler(0f, transform.rotation.eulerAngles.y, 0);
                }
            }
        }
    }
}
