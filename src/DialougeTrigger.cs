/*
 * When a Player-tagged collider enters, this plays the attached AudioSource and starts its
 * dialogue on the first DialougeManager found in the scene. Ship triggers then destroy themselves,
 * so they fire only once.
 */
using UnityEngine;

public class DialougeTrigger : MonoBehaviour
{
    public Dialouge dialouge;
    private AudioSource audioData;
    public bool isShip;
    public void Start()
    {
        audioData = GetComponent<AudioSource>();

    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            audioData.Play();
            TriggerDialogue();
            if (isShip)
            {
                Destroy(gameObject);
            }
        }
    }



    public void TriggerDialogue()

	{
        FindObjectOfType<DialougeManager>().StartDialouge(dialouge);
	}
}
