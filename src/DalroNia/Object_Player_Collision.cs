/*
 * Exposes whether the Player is in this trigger. Only a Player entry sets the flag, but any
 * collider leaving clears it.
 */
using UnityEngine;


namespace DalroNia
{
    public class Object_Player_Collision : MonoBehaviour
    {
        private bool playerCollision;

        public bool PlayerCollision => playerCollision;

        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag("Player"))
            {
                playerCollision = true;
            }
        }

        private void OnTriggerExit(Collider other)
        {
            playerCollision = false;
        }
    }
}
