/*
 * Holds the single equipped object and its Tool, filled in by ToolObject pickups. Pressing Q drops
 * the held object 4 units above this transform, reactivates it, clears both fields and hides the
 * ItemUI image.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalroNia
{
    public class Tool_Inventory : MonoBehaviour
    {
        public GameObject equipped;
        public Tool key;
        Image UIimg;
        public GameObject toolSlot;

        void Start()
        {
            UIimg = GameObject.FindGameObjectWithTag("ItemUI").GetComponent<Image>();
        }

        void Update()
        {
            if (Input.GetKeyDown("q") && equipped != null)
            {
                equipped.transform.position = transform.position + new Vector3(0, 4, 0);
                equipped.SetActive(true);
                equipped = null;
                // key is cleared as well, so a dropped item no longer opens gates.
                key = null;
                UIimg.enabled = false;
            }
        }
    }
}
