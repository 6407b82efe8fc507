using UnityEngine;

namespace DalroNia
{
    /// <summary>
    /// Keyboard input for the player and the camera. The axes come from A/D, W/S and the arrows; W and S
    /// count only in the frame they are pressed, so a held key changes the lane once.
    /// </summary>
    public class PlayerInput : MonoBehaviour, IPlayerInput
    {
        public float HInput => (Input.GetKey("d") || Input.GetKey("right") ? 1f : 0f) - (Input.GetKey("a") || Input.GetKey("left") ? 1f : 0f);
        public float VInput => (Input.GetKey("w") || Input.GetKey("up") ? 1f : 0f) - (Input.GetKey("s") || Input.GetKey("down") ? 1f : 0f);
        public bool BInput => Input.GetKeyDown("w");
        public bool FInput => Input.GetKeyDown("s");
    }
}
