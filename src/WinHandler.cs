/*
 * Checks each frame the part flags that WinCondition pickups set, showing the matching object for
 * every completed part. Once all three are done, it unlocks the cursor and loads scene index 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WinHandler : MonoBehaviour
{
    public bool part1done;
    public bool part2done;
    public bool part3done;
    public GameObject part1;
    public GameObject part2;
    public GameObject part3;

    private void Update()
    {
        if (part1done == true)
        {
            part1.SetActive(true);
        }
        if (part2done == true)
        {
            part2.SetActive(true);
        }
        if (part3done == true)
        {
            part3.SetActive(true);
        }
        if(part1done == true && part2done == true && part3done==true) 
        { 
            Debug.Log("Done");
            // Sets the time scale back to 1, so scene 2 does not start frozen if it was at 0.
            Time.timeScale = 1;
            Cursor.lockState = CursorLockMode.None;
            SceneManager.LoadScene(2);
            

        }
    }
}
