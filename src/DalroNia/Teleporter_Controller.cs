/*
 * Teleports the object named HeroPlayer to the exit transform when a key is pressed while
 * something is inside this trigger. A staircase uses W and any other teleporter uses E. Each jump
 * also fires the OnTeleport animator trigger and plays the clip through the PublicAudioPlayerII
 * source.
 */
using UnityEngine;

namespace DalroNia
{
    public class Teleporter_Controller : MonoBehaviour
    {
        public Transform exit;
        private Transform player;
        private CharacterController characterController;
        public Animator animator;
        public AudioClip audioClip;
        private AudioSource audioSource;
        private string input;
        public bool staircase;
        private bool activatable;

        /// <summary>
        /// The key is chosen once here, so changing staircase later has no effect on which key is
        /// read.
        /// </summary>
        private void Awake()
        {
            player = GameObject.Find("HeroPlayer").transform;
            characterController = player.GetComponent<CharacterController>();
            if (staircase)
            {
                input = "w";
            }
            else
            {
                input = "e";
            }
        }

        /// <summary>
        /// Any collider entering arms the teleporter; no tag is checked.
        /// </summary>
        private void OnTriggerEnter(Collider other)
        {
            activatable = true;

        }

        private void OnTriggerExit(Collider other)
        {
            activatable = false;
        }
        void Update()
        {
            if (Input.GetKeyDown(input) && activatable)
            {
                // Sets the transform position directly, so the jump happens in the same frame as
                // the key press.
                player.position = exit.position;
                animator.SetTrigger("OnTeleport");
                audioSource = GameObject.Find("PublicAudioPlayerII").GetComponentInChildren<AudioSource>();
                audioSource.clip = audioClip;
                audioSource.Play();
            }

        }
    }
}
