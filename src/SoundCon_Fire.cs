/*
 * Plays audioClip on the assigned audio source once, when the object starts.
 */
using UnityEngine;

public class SoundCon_Fire : MonoBehaviour
{
    public AudioClip audioClip;
    public AudioSource audioSource;

    void Start()
    {
        audioSource.clip = audioClip;
        audioSource.Play();
    }
    void Update()
    {

    }
}
