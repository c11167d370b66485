/*
 * Returns to scene index 0, first setting the time scale back to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour
{
    public void menu()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
        
    }
}
