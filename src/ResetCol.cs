/*
 * When a Player-tagged collider enters, this destroys every object tagged Puzzle1 at that moment.
 */
using UnityEngine;

public class ResetCol : MonoBehaviour
{
    GameObject[] puzzle1;
    GameObject puzzle2;
    GameObject puzzle3;
     void OnTriggerEnter(Collider col)
    {
        // The lookups run on every trigger entry before the Player check, so they see the scene as
        // it is right then.
        puzzle1 = GameObject.FindGameObjectsWithTag("Puzzle1");
        puzzle2 = GameObject.FindWithTag("Puzzle2");
        puzzle3 = GameObject.FindWithTag("Puzzle3");
        if (col.tag == "Player")
        {
            Debug.Log("Reset");
            for(int i = 0; i < puzzle1.Length; i++) 
            {
                Destroy(puzzle1[i].gameObject);
            }

        }
    }
}
