/*
 * Holds the data for one conversation: a speaker name and its lines in order.
 */
using UnityEngine;

[System.Serializable]
public class Dialouge
{
    public string charName;
    [TextArea(3,10)]
    public string[] sentences;

}
