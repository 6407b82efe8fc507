/*
 * Shows textBubble with this object's text while any collider is in the trigger. It hides the
 * bubble on exit or when this component is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextBubbleTrigger : MonoBehaviour
{
    public string text;
    public GameObject textBubble;

    void OnTriggerEnter(Collider other)
    {
        textBubble.SetActive(true);
        textBubble.GetComponentInChildren<Text>().text = text;
    }
    /// <summary>
    /// Rewrites the bubble on every physics step of overlap, which undoes any other change to it
    /// while something stays inside.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        textBubble.SetActive(true);
        textBubble.GetComponentInChildren<Text>().text = text;
    }

    void OnTriggerExit(Collider other)
    {
        textBubble.SetActive(false);
    }

    void OnDisable()
    {
        if (textBubble != null)
        {
            textBubble.SetActive(false);
        }
    }
}
