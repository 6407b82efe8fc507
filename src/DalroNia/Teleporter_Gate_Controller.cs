/*
 * Keeps a teleporter locked until the player presses E inside this trigger while the inventory's
 * key equals the required Tool. Awake hides the teleporter, shows the hint bubble and, when both
 * meshes are assigned, hides the second one. Unlocking enables the teleporter, hides both texts,
 * plays the optional clip, swaps the meshes and toggles the trigger collider. It then sets
 * textBubble to null, which every later trigger callback and Update check treats as already
 * unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalroNia
{
    public class Teleporter_Gate_Controller : MonoBehaviour
    {
        private Tool_Inventory tool;
        public Tool key;
        public GameObject teleporter;
        public GameObject textBubble;
        public GameObject onTriggerText;
        /// <summary>
        /// new hides the inherited Component.collider member with this locally cached reference.
        /// </summary>
        new Collider collider;
        public string text;
        public GameObject meshOne;
        public GameObject meshTwo;
        public AudioClip audioClip;
        private AudioSource audioSource;
        private bool accessible = false;

        void Awake()
        {
            collider = GetComponent<Collider>();
            tool = GameObject.Find("HeroPlayer").GetComponentInChildren<Tool_Inventory>();
            teleporter.SetActive(false);
            textBubble.SetActive(true);
            textBubble.GetComponentInChildren<Text>().text = text;
            // The mesh swap is only used when both meshes are assigned; with either missing,
            // nothing is hidden here or swapped later.
            if (meshOne != null && meshTwo != null)
            {
                meshTwo.SetActive(false);
            }
        }


        private void OnTriggerEnter(Collider other)
        {
            accessible = true;
            if (textBubble != null)
            {
                textBubble.SetActive(true);
                textBubble.GetComponentInChildren<Text>().text = text;
            }

        }


        private void OnTriggerStay(Collider other)
        {
            if (textBubble != null)
            {
                textBubble.SetActive(true);
                textBubble.GetComponentInChildren<Text>().text = text;
            }

        }

        private void OnTriggerExit(Collider other)
        {
            accessible = false;
            if (textBubble != null)
            {
                textBubble.SetActive(false);
            }
        }



        /// <summary>
        /// Hides the bubble when this component is disabled, unless the gate has already been
        /// unlocked.
        /// </summary>
        void OnDisable()
        {
            if (textBubble != null)
            {
                textBubble.SetActive(false);
            }

        }

        void Update()
        {
            // Requires all four at once; reference equality on key means the equipped Tool must be
            // the same asset as the one assigned here.
            if (Input.GetKeyDown("e") && accessible && tool.key == key && textBubble != null)
            {
                teleporter.SetActive(true);
                textBubble.SetActive(false);
                onTriggerText.SetActive(false);
                // Clearing the reference makes this a one-time unlock, since the condition above
                // then fails for good.
                textBubble = null;
                // Unlocking can only happen after a trigger enter, which needs an enabled
                // collider, so this toggle turns the trigger off.
                collider.enabled = !collider.enabled;
                if (audioClip != null)
                {
                    audioSource = GameObject.Find("PublicAudioPlayer").GetComponentInChildren<AudioSource>();
                    audioSource.clip = audioClip;
                    audioSource.Play();
                }
                if (meshOne != null && meshTwo != null)
                {
                    meshTwo.SetActive(true);
                    meshOne.SetActive(false);
                }

            }
        }

    }
}
