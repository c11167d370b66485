/*
 * Pressing E shows the next line of the assigned DialougeManager; after the last line, the same
 * key closes the box.
 */
using UnityEngine;

public class Ineractions : MonoBehaviour
{
     [SerializeField]

    private DialougeManager dialougeManager;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))

        { 
            dialougeManager.DisplayNextSentence();
        }
        
    }
}
