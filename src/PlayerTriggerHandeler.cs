/*
 * Spawns a copy of the start prefab each time a Player-tagged collider leaves this trigger.
 */
using UnityEngine;

public class PlayerTriggerHandeler : MonoBehaviour
{
    public GameObject start;
    private void OnTriggerExit(Collider col)
    {
        if (col.tag == "Player")
        {
            Instantiate(start);
        }
    }
}
