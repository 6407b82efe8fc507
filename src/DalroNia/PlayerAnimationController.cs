/*
 * Feeds input to the Animator, plays a step sound at a random pitch from 0.5 to 1.5 while moving,
 * and raises grab briefly on Space or e. CharacterController stops input and movement while grab
 * is true. Update does nothing while GameManager.pause is set.
 */
using System.Collections;
using TalsaRia;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;

namespace DalroNia
{
    public class PlayerAnimationController : MonoBehaviour
    {
        private IPlayerInput input;
        private float hInput;
        private float vInput;
        public bool grab;

        private Animator animator;

        public AudioClip audioClip;
        private AudioSource audioSource;

        /// <summary>
        /// Cleared when a step sound starts and set again by playAudio after 0.35 seconds, so held
        /// input plays at most one step per 0.35 seconds.
        /// </summary>
        private bool canAudioPlay = true;

        void Awake()
        {
            animator = GetComponentInChildren<Animator>();
            input = GetComponent<IPlayerInput>();

            // The clip is assigned once here; playAudio only changes the pitch and replays it.
            audioSource = GameObject.Find("PublicAudioPlayerIV").GetComponentInChildren<AudioSource>();
            audioSource.clip = audioClip;
        }

        private void Input_OnJumpPressed()
        {
        }

        // Update is called once per frame
        void Update()
        {
            if (GameManager.pause == false)
            {
                hInput = input.HInput;
                vInput = input.VInput;

                // Either axis past plus or minus 0.5 counts. The vertical test runs only when the
                // horizontal one fails, so diagonal input starts one sound.
                if (hInput > 0.5f && canAudioPlay == true || hInput < -0.5f && canAudioPlay == true)
                {
                    canAudioPlay = false;
                    StartCoroutine(playAudio());
                }
                else
                {
                    if (vInput > 0.5f && canAudioPlay == true || vInput < -0.5f && canAudioPlay == true)
                    {
                        canAudioPlay = false;
                        StartCoroutine(playAudio());
                    }
                }


                if (animator != null)
                {
                    animator.SetFloat("HInput", hInput);
                    animator.SetFloat("VInput", vInput);
                    animator.SetBool("grab", grab);
                }

                // Each press starts its own EndGrab, so a second press during a grab still ends
                // 0.1 seconds after the first press.
                if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown("e"))
                {
                    SoundManager.PlaySound("Whoosh");
                    grab = true;
                    StartCoroutine(EndGrab());
                }
            }
        }

        IEnumerator playAudio()
        {

            audioSource.pitch = RandomFloat();
            audioSource.Play();
            // WaitForSeconds counts scaled time, so while GameManager sets timeScale to 0 the gate
            // stays closed.
            yield return new WaitForSeconds(0.35f);
            canAudioPlay = true;

        } 

        IEnumerator EndGrab()
        {
            yield return new WaitForSeconds(0.1f);
            grab = false;
        }

        private float RandomFloat()
        {
            return Random.Range(0.5f, 1.5f);
        }



    }
}
