/*
 * Drives the main menu: Start wires Begin to load scene index 1 and Quit to exit the application,
 * while openInstructions shows or hides the instructions panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour
{

    
    bool instbool;
    public bool closeBool;
    public Button beginButton;
    public Button quitButton;
   
    public GameObject instructions  ;

    void Start()
    {
        Time.timeScale = 1;
        
        beginButton.onClick.AddListener(BeginTask);
        quitButton.onClick.AddListener(quitGame);
    }
 


    public void BeginTask()
 {
     Time.timeScale = 1;
        SceneManager.LoadScene(1);
    }
   
   void quitGame()
{
  Application.Quit();
}

public void openInstructions()
{
    // closeBool starts false, so the first call shows the panel and the second hides it.
    closeBool = !closeBool;
    instructions.SetActive(closeBool);
}
}
