using UnityEngine;

public class playerLook : MonoBehaviour
{
    // variables for normal and scoped field of view
    
    public float mouseSensitivity = 600f;
    public Transform playerBody;

    public int normalFov = 60;
    public int zoomedFov = 20;
    private float smoothing = 5f;
    public float crouchDepth = -0.8f;
    float xRotation = 0f;
    bool zoomBool = false;
    public float originalHeight;


    void Start ()
    {
		Cursor.lockState = CursorLockMode.Locked;
    }
    void Update()
    {
        



        // Multiplying by deltaTime keeps turn speed independent of frame rate.
        float mouseX = Input.GetAxis("Mouse X") * mouseSensitivity * Time.deltaTime;
        float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime;

        // Subtracting makes moving the mouse up tilt the view up.
        xRotation -= mouseY;
        xRotation = Mathf.Clamp(xRotation, -90f, 90f); //clamp to stop over-rotation

        // Pitch goes on the camera and yaw on the body, so moving follows only the horizontal
        // facing.
        transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
        playerBody.Rotate(Vector3.up * mouseX);


        if(Input.GetMouseButtonDown(1)) //toggle zoom when pressing right click
        {
            zoomBool = !zoomBool;
        }

        // Eases toward zoomedFov while zoomBool is on, and back toward normalFov when it is off.
        GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, zoomBool ? zoomedFov : normalFov, Time.deltaTime * smoothing);
    }
}
