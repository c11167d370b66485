/*
 * Handles first-person movement through a CharacterController, plus the Escape pause toggle. Each
 * frame it tests the ground with a sphere at groundCheck and moves horizontally from the input
 * axes. It then applies jump and gravity through a separate vertical velocity move.
 */
using UnityEngine;



public class playerMove : MonoBehaviour
{
    public CharacterController controller;
    public GameObject pauseMenu ;
    public float playerSpeed = 7f;

    public float gravity = -1f;
    public float jumpHeight = 5.0f;

    public Transform groundCheck;
    public float groundDistance = 0.4f;
    public LayerMask groundMask;

    Vector3 velocity;
    public bool isGrounded;
     public bool menuShow =false;
   
    void Update()
    {
        isGrounded = Physics.CheckSphere(groundCheck.position, groundDistance, groundMask);

        if (isGrounded && velocity.y < 0)
        {
            // Clears the fall speed built up before landing, but stays slightly negative so the
            // controller is still pushed down.
            velocity.y = -2f;
          
        }



        float x = Input.GetAxis("Horizontal");
        float z = Input.GetAxis("Vertical");

        Vector3 move = transform.right * x + transform.forward * z;

        controller.Move(move * playerSpeed * Time.deltaTime);

        //Jump logic

        if (Input.GetButtonDown("Jump") && isGrounded)
        {
            // Uses v = sqrt(-2·g·h): with jumpHeight 5 and gravity -1, v = sqrt(10) ≈ 3.16, the
            // launch speed that rises to jumpHeight.
            velocity.y = Mathf.Sqrt(jumpHeight * -2f * gravity);
           
        }

        velocity.y += gravity * Time.deltaTime;

        controller.Move(velocity * Time.deltaTime);


        // Escape alternates menuShow. When on, the menu shows, time stops at scale 0 and the
        // cursor is freed; the next press reverses all three.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            menuShow = !menuShow;
            pauseMenu.SetActive(menuShow);
            if(menuShow == true)
            {
                Pause();
                Cursor.lockState = CursorLockMode.None;
            }
            if (menuShow == false)
            {
                Resume();
                Cursor.lockState = CursorLockMode.Locked;
            }
        }
    }

    void Resume()
    {
        Time.timeScale = 1;
    }
    void Pause()
    {
        Time.timeScale = 0;
    }
}
