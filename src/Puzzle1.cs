/*
 * Acts as a switch: a Robot entering shows the bridge and leaving hides it. A Player leaving while
 * isReset is false destroys the bridge, after which the null checks stop all effects.
 */
using UnityEngine;

public class Puzzle1 : MonoBehaviour
{
    public GameObject bridge;
    public bool isReset;
    
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Robot" && bridge != null)
        {
            bridge.SetActive(true);
        }

    }
    void OnTriggerExit(Collider col)
    {
        if (col.tag == "Robot" && bridge != null)
        {
            bridge.SetActive(false);
        }
        if (col.tag == "Player")
        {
            if (isReset == false && bridge != null)
            {
                bridge.SetActive(false);
                Destroy(bridge);
            }
        }
    }
}
