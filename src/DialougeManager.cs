/*
 * Shows a conversation one sentence at a time. StartDialouge queues all lines and shows the first,
 * each DisplayNextSentence call shows the next one, and an empty queue hides the box.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TMPro;


public class DialougeManager : MonoBehaviour
{
	public TextMeshProUGUI nameText;
	public TextMeshProUGUI dialougeText;
	public Queue<string> sentences;
	public GameObject box;


	void Start()
	{
		// The queue exists only after Start runs, so StartDialouge needs Start to have run first.
		sentences = new Queue<string>();
	}

	public void StartDialouge(Dialouge dialouge)
	{
		box.SetActive(true);
		nameText.text = dialouge.charName;
		// Drops any unread lines left from a conversation that was still in progress.
		sentences.Clear();
		foreach (string sentence in dialouge.sentences)
		{
			sentences.Enqueue(sentence);
		}
		DisplayNextSentence();
	}
    public void DisplayNextSentence()
	{
		if (sentences.Count == 0)
		{
			EndDialouge();
			return;
		}
		string sentence = sentences.Dequeue();
		dialougeText.text = sentence;
	}
	void EndDialouge()
	{
		box.SetActive(false);
		Debug.Log("End of Covo");

	}




}
