/*
 * Drives the player. Horizontal input sets x velocity, and z eases toward a lane value, rail, that
 * forward and back input step by 7. Update reads IPlayerInput and changes rail, and FixedUpdate
 * lerps z toward rail and sets the Rigidbody's x velocity. Trigger tags gate lane changes:
 * Railblock blocks both directions, RailblockS blocks forward and RailblockW blocks back. Both
 * methods skip their work while GameManager.pause is set or the animation controller's grab flag
 * is true.
 */
using TalsaRia;
using UnityEngine;

namespace DalroNia
{
    public class CharacterController : MonoBehaviour
    {
        public float movementSpeed = 26;
        /// <summary>
        /// Starts in the middle lane; with steps of 7, the lanes reached from 10 are 3, 10 and 17.
        /// </summary>
        [Range(3, 17)]
        public float rail = 10;

        private bool timer;

        private bool railBlock;
        private bool railBlockW;
        private bool railBlockS;

        private float hInput;
        private float vInput;

        private bool fInput;
        private bool bInput;

        public PlayerAnimationController animationController;

        private IPlayerInput input;
        private Rigidbody rigidbody;

        private void Awake()
        {
            input = GetComponent<IPlayerInput>();
            rigidbody = GetComponent<Rigidbody>();
        }

        /// <summary>
        /// The flags are raised again on every physics step of overlap. Each is cleared when a
        /// collider with its tag leaves, so with two overlapping blockers of one tag, the first
        /// exit clears it.
        /// </summary>
        private void OnTriggerStay(Collider other)
        {
            if (other.CompareTag("Railblock"))
            {
                railBlock = true;
            }
            if (other.CompareTag("RailblockW"))
            {
                railBlockW = true;
            }
            if (other.CompareTag("RailblockS"))
            {
                railBlockS = true;
            }
        }

        private void OnTriggerExit(Collider other)
        {
            if (other.CompareTag("Railblock"))
            {
                railBlock = false;
            }
            if (other.CompareTag("RailblockW"))
            {
                railBlockW = false;
            }
            if (other.CompareTag("RailblockS"))
            {
                railBlockS = false;
            }
        }


        private void Update()
        {
            if (GameManager.pause == false && animationController.grab == false)
            {
                hInput = input.HInput;
                vInput = input.VInput;
                fInput = input.FInput;
                bInput = input.BInput;
                if (input == null) return;
                // Reset on every unpaused frame, so any other change to movementSpeed lasts at
                // most one frame.
                movementSpeed = 26f;


                if (railBlock == false)
                {
                    // Checks rail, not the actual z, so a second press while easing is refused at
                    // the outer lane: from 10, F targets 3, and 3 is not above 4.
                    if (fInput == true && rail > 4 && railBlockS == false)
                    {
                        rail = rail - 7;
                    }
                    else
                    {
                        // From 10, back input targets 17; at 17 the test 17 < 16 fails, so 17 is
                        // the last lane.
                        if (bInput == true && rail < 16 && railBlockW == false)
                        {
                            rail = rail + 7;
                        }
                    }
                }
            }
            
        }

        

        void FixedUpdate()
        {

            if (GameManager.pause == false && animationController.grab == false)
            {
                if (transform.position.z != 10 && transform.position.z <= 9 && transform.position.z >= 11)
                {
                    transform.position = Vector3.Lerp(new Vector3(transform.position.x, transform.position.y, 10), new Vector3(transform.position.x, transform.position.y, rail), 15 * Time.fixedDeltaTime);
                }
                else
                {
                    // Below z 2 or above 18, the lerp starts from 5 or 15 instead of the current
                    // z, which pulls the player straight back in. Example: from z 1 toward rail 3,
                    // the next z is 5 + (3 - 5) * 0.3 = 4.4.
                    if (transform.position.z < 2)
                    {
                        transform.position = Vector3.Lerp(new Vector3(transform.position.x, transform.position.y, 5), new Vector3(transform.position.x, transform.position.y, rail), 15 * Time.fixedDeltaTime);
                    }
                    else
                    {
                        if (transform.position.z > 18)
                        {
                            transform.position = Vector3.Lerp(new Vector3(transform.position.x, transform.position.y, 15), new Vector3(transform.position.x, transform.position.y, rail), 15 * Time.fixedDeltaTime);

                        }
                        else
                        {
                            // Covers 15 * fixedDeltaTime of the gap per step, which is 30% at a
                            // step of 0.02: from z 10 toward rail 3, the next z is 7.9.
                            transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, transform.position.y, rail), 15 * Time.fixedDeltaTime);
                        }
                    }
                }

                // Only x comes from input, 26 units per second at full input; the y and z velocity
                // are kept.
                rigidbody.velocity = new Vector3(hInput * movementSpeed, rigidbody.velocity.y, rigidbody.velocity.z);
            }
        }

    }
}
