/*
 * Plays audioClip from the start each time any collider leaves this trigger.
 */
using UnityEngine;

public class Sound_Toilett : MonoBehaviour
{
    public AudioClip audioClip;
    public AudioSource audioSource;

    private void OnTriggerExit(Collider other)
    {
        audioSource.clip = audioClip;
        audioSource.Play();
    }
}
