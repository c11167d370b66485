/*
 * Every 10 seconds, this moves the object to a random integer x,z position at height 1.5.
 */
using UnityEngine;

public class Destination : MonoBehaviour
{
    public int xPos;
    public int zPos;
    void Start()
    {
        InvokeRepeating("NewDestination" , 10.0f ,10.0f);
    }

    void NewDestination()
    {
        // The integer Random.Range excludes its max, so x falls in -11..9 and z in -13..12.
        xPos = Random.Range(-11, 10);
        zPos = Random.Range(-13,13);
        gameObject.transform.position = new Vector3(xPos, 1.5f, zPos);
    
    }

   
   
}
