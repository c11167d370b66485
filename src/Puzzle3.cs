/*
 * Works the reverse way: a Robot or Player entering hides the bridge, and either one leaving shows
 * it again, even if the other remains inside.
 */
using UnityEngine;

public class Puzzle3 : MonoBehaviour
{
    public GameObject bridge;
    public bool isReset;
    void OnTriggerEnter(Collider col)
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
    void OnTriggerExit(Collider col)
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
}
