/*
 * Tracks whether this object overlaps colliders tagged LeftSide and RightSide, each as a read-only
 * flag. Both can be true at once. A flag clears when any collider with its tag leaves, so with two
 * same-tag colliders it clears on the first exit.
 */
using UnityEngine;

namespace DalroNia
{
    public class RoomEdgesController : MonoBehaviour
    {
        private bool isPlayerOnRightSide;
        private bool isPlayerOnLeftSide;
        

        public bool IsPlayerOnRightSide => isPlayerOnRightSide;
        public bool IsPlayerOnLeftSide => isPlayerOnLeftSide;

        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag("LeftSide"))
            {
                isPlayerOnLeftSide = true;
            }

            if (other.CompareTag("RightSide"))
            {
                isPlayerOnRightSide = true;
            }
        }

        private void OnTriggerExit(Collider other)
        {
            if (other.CompareTag("LeftSide"))
            {
                isPlayerOnLeftSide = false;
            }

            if (other.CompareTag("RightSide"))
            {
                isPlayerOnRightSide = false;
            }
        }
    }
}
