/*
 * Acts as a pickup for the win parts: when a Player enters, each part flag set here plays the
 * sound and marks that part done on winHanler. The pickup then destroys itself.
 */
using UnityEngine;

public class WinCondition : MonoBehaviour
{
    public bool part1;
    public bool part2;
    public bool part3;
     public WinHandler winHanler;

    private AudioSource audioData;

    void Start()
    {
        
        audioData = GetComponent<AudioSource>();


    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            // Each flag is checked on its own, so one pickup can complete several parts.
            if (part1 == true)
            {
                audioData.Play();
                winHanler.part1done = true;
            }
            if (part2 == true)
            {
                audioData.Play();
                winHanler.part2done = true;
               
            }
            if (part3 == true)
            {
                audioData.Play();
                winHanler.part3done = true;
            }
            
            Destroy(gameObject);
        }
    }
}
