/*
 * Either a Robot or a Player entering shows the bridge, and either one leaving hides it, even if
 * the other is still inside.
 */
using UnityEngine;

public class Puzzle2 : MonoBehaviour
{
    public GameObject bridge;
    public bool isReset;

    
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Robot")
        {
            bridge.SetActive(true);
        }
        if (col.tag == "Player")
        {
            bridge.SetActive(true);
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.tag == "Robot")
        {
            bridge.SetActive(false);
        }
        if (col.tag == "Player")
        {
            bridge.SetActive(false);
        }
    }
}
