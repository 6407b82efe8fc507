/*
 * Follows playerTransform with smoothing and tilts the camera about the y axis toward the side of
 * horizontal input. Update turns the IPlayerInput on this object into a target rotation and a
 * target position. LateUpdate eases toward both after movement has run for the frame.
 */
using UnityEngine;

namespace DalroNia
{
    public class CameraFollowController : MonoBehaviour
    {
        private Vector3 movementOffset = new Vector3(0, 0, 0);
        private Vector3 targetTransform = new Vector3(0, 0, 0);
        public Transform playerTransform;
        public float smoothSpeedTransform = 0.5f;
        public float smoothSpeedRotation = 0.5f;
        private float stopSpeed = 1.0f;
        private float targetRotation;

        private IPlayerInput input;
        private float hInput;

        private void Awake()
        {
            input = GetComponent<IPlayerInput>();
        }

        private void Update()
        {
            hInput = input.HInput;
            // The comparisons are exact: only 1 or -1 tilts to 15 or -15 degrees, and a value such
            // as 0.5 counts as no input.
            if (hInput == 1f)
            {
                 targetRotation = 15f;
            }
            else if (hInput == -1f)
            {
                targetRotation = -15;
            }
            else
            {
                movementOffset = new Vector3(0, 0, 0);
                targetRotation = 0;
            }

            targetTransform = playerTransform.position + movementOffset;
        }

        private void LateUpdate()
        {
            // Vector2.Lerp carries only x and y, so the z written back is 0. The factor is a
            // fraction per frame: with 0.5 and a deltaTime of 0.02, the camera covers 1% of the
            // gap.
            transform.position = Vector2.Lerp(transform.position, targetTransform, (stopSpeed * smoothSpeedTransform * Time.deltaTime));
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, targetRotation, 0), smoothSpeedRotation * Time.deltaTime);
        }
    }
}
