/*
 * Deactivates this object when e is pressed inside the trigger, if the player's Tool_Inventory
 * holds the key. Awake finds that inventory under the object named HeroPlayer. The audio source is
 * looked up by name only when the door opens.
 */
using UnityEngine;

namespace DalroNia
{
    public class DoorController : MonoBehaviour
    {
        private Tool_Inventory tool;
        public Tool key;
        
        private AudioSource audioSource;

        public AudioClip audioClip;
        
        private bool accessible;

        private void Awake()
        {
           tool = GameObject.Find("HeroPlayer").GetComponentInChildren<Tool_Inventory>();
        }

        private void OnTriggerEnter(Collider other)
        {
            accessible = true;
        }

        private void OnTriggerExit(Collider other)
        {
            accessible = false;
        }

        private void Update()
        {
            if (Input.GetKeyDown("e") && accessible == true)
            {
                // Compared as Unity objects, so the very same Tool asset must be assigned, not
                // just one with an equal id.
                if (tool.key == key)
                {
                    audioSource = GameObject.Find("PublicAudioPlayer").GetComponentInChildren<AudioSource>();
                    audioSource.clip = audioClip;
                    audioSource.Play();
                    gameObject.SetActive(false);
                }
            }
        }
    }
}
