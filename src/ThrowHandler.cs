/*
 * Throws and recalls the ball. Left-click while holding spawns a new ball from prefabBall at the
 * camera, hides the hands and pushes it along the camera's forward direction. Right-click while it
 * is out destroys it and shows the hands. After a throw, ball refers to the latest instance, which
 * CameraChange reads as the robot body.
 */
using UnityEngine;

public class ThrowHandler : MonoBehaviour
{
    
	public float ballDistance = 2;
	public float ballThrowingForce = 5;
	public GameObject prefabBall;
	public GameObject ball;
    public GameObject playerCamera;
    public GameObject playerHands;
	public bool hasBall = true;
    public Dialouge dialouge;
    private AudioSource audioData;

    void Start()
    {
		// Affects only the ball assigned in the Inspector, before any throw replaces it.
		ball.GetComponent<Rigidbody>().useGravity = false;
        audioData = GetComponent<AudioSource>();
	}

    void Update()
    {
		if (hasBall && (Input.GetMouseButtonDown(0)))
        {
            audioData.Play();
            playerHands.SetActive(false);
            hasBall  = false;
            ball = Instantiate(prefabBall);
            ball.transform.position = playerCamera.transform.position ;
            ball.GetComponent<SphereCollider>().enabled = true;
            ball.GetComponent<SpriteRenderer>().enabled = true;
            ball.GetComponent<Rigidbody>().useGravity = true;
            // AddForce uses the default ForceMode.Force, so the launch speed depends on the
            // Rigidbody's mass.
            ball.GetComponent<Rigidbody>().AddForce(playerCamera.transform.forward * ballThrowingForce);
           
        }
		// Only a thrown ball is recalled, since recalling destroys it.
		if(!hasBall && Input.GetMouseButtonDown(1))
        {
            // A random pitch from 0.6 to 0.9 varies the recall sound, and that pitch stays set for
            // the next throw's sound.
            audioData.pitch = Random.Range(0.6f, 0.9f);
            audioData.Play();
            ball.GetComponent<Rigidbody>().useGravity = false;
            playerHands.SetActive(true);
            ball.GetComponent<SphereCollider>().enabled = false;
            ball.GetComponent<SpriteRenderer>().enabled = false;
            Destroy(ball);
            
            hasBall = true;
		}
	}
}
