/*
 * Moves the object tagged Player by a fixed jump when w is pressed while any collider is inside
 * this trigger. Awake picks the jump once, from the first true flag among staircase, ladder,
 * aufzug and schacht, signed by up. OnTriggerEnter and OnTriggerExit set activatable, and Update
 * reads it. A staircase jump also lowers the player's rail by 7, and DalroNia.CharacterController
 * then eases its z toward that rail.
 */
using System.Diagnostics;
using UnityEngine;
using Debug = System.Diagnostics.Debug;

namespace DalroNia
{
    public class AufzugController : MonoBehaviour
    {
        private Transform player;
        /// <summary>
        /// Resolves to DalroNia.CharacterController, not Unity's, because of the enclosing
        /// namespace.
        /// </summary>
        private CharacterController characterController;

        public bool up;
        public bool functioning;
        public bool aufzug;
        public bool staircase;
        public bool ladder;
        public bool schacht;
        

        private bool timer;

        public bool activatable;

        private float offsetY;
        private float offsetX;

        private void Awake()
        {
            player = GameObject.FindGameObjectWithTag("Player").transform;
            characterController = player.GetComponent<CharacterController>();

            // The offsets are fixed here, so changing up or a kind flag later has no effect on the
            // jump. With no kind flag set, both offsets stay 0 and w moves nothing.
            if (staircase == true)
            {
                if (up == true)
                {
                    offsetY = 20;
                    offsetX = 10;
                }
                else
                {
                    offsetY = - 20;
                    offsetX = - 10;
                }
            }

            else if (ladder == true)
            {
                if (up == true)
                {
                    offsetY = 20;
                    offsetX = 0;
                }
                else
                {
                    offsetY = -20;
                    offsetX = 0;
                }
            }

            else if (aufzug == true)
            {
                if (up == true)
                {
                    offsetY = 40;
                    offsetX = 0;
                }
                else
                {
                    offsetY = - 40;
                    offsetX = 0;
                }
            }

            else if (schacht == true)
            {
                if (up == true)
                {
                    offsetY = 0;
                    offsetX = - 30;
                }
                else
                {
                    offsetY = 0;
                    offsetX = 30;
                }
            }

           
            
        }

        /// <summary>
        /// Any collider entering sets the flag, not only the player's.
        /// </summary>
        private void OnTriggerEnter(Collider other)
        {
            activatable = true;
        }

        private void OnTriggerExit(Collider other)
        {
            activatable = false;
        }

        private void Update()
        {
            if (Input.GetKeyDown("w") && activatable == true)
            {
                // Example: a staircase with up true moves the player by (10, 20, 0) on each press.
                player.position += new Vector3(offsetX, offsetY, 0);

           
                if (staircase == true)
                {
                    // Example: rail 10 becomes 3, the same lane CharacterController's forward
                    // input reaches from 10.
                    characterController.rail = characterController.rail - 7;
                }
            }

            


        }

    }
}
