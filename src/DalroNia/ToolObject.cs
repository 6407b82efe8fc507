/*
 * Makes a scene item that can be picked up, showing its Tool's sprite. While something is inside
 * the trigger, Space or G stores this object and its Tool in the HeroPlayer's Tool_Inventory,
 * deactivates the object and shows the sprite in the ItemUI image. If another object is already
 * equipped, that object is reactivated at this item's position, so the two swap. Tool_Inventory's
 * equipped and key fields are the state this shares with the drop key, the coffee station and the
 * gate.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalroNia
{
    public class ToolObject : MonoBehaviour
    {
        public Tool tool;
        private bool accessible;
        private Image UIimg;
        private Tool_Inventory toolInventory;
        private SpriteRenderer sprite;

        private void Awake()
        {
            sprite = GetComponent<SpriteRenderer>();
            sprite.sprite = tool.sprite;
            // Each ToolObject hides the shared ItemUI image when it wakes, so the slot starts
            // hidden until something is picked up.
            UIimg = GameObject.FindGameObjectWithTag("ItemUI").GetComponent<Image>();
            UIimg.enabled = false;
            toolInventory = GameObject.Find("HeroPlayer").GetComponentInChildren<Tool_Inventory>();
        }


        private void OnTriggerEnter(Collider other)
        {
            accessible = true;
        }

        private void OnTriggerExit(Collider other)
        {
            accessible = false;
        }


        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.G))
            {
                if (accessible)
                {
                    if (toolInventory == null)
                    {
                        Debug.LogError("toolInventory is null!!!");
                    }
                    if (UIimg == null)
                    {
                        Debug.LogError("UIimg is null!!!");
                    }


                    if (toolInventory.equipped == null)
                    {
                        // key is set along with equipped because the gate compares this Tool, not
                        // the GameObject.
                        toolInventory.equipped = this.gameObject;
                        toolInventory.key = tool;
                        this.gameObject.SetActive(false);

                        UIimg.sprite = tool.sprite;
                        UIimg.enabled = true;
                    }
                    else
                    {
                        UIimg.sprite = tool.sprite;
                        UIimg.enabled = true;
                        // Swap: the previously held object reappears where this one lay before
                        // this one is hidden.
                        GameObject equippment = toolInventory.equipped;
                        equippment.SetActive(true);
                        equippment.transform.position = transform.position;
                        toolInventory.equipped = this.gameObject;
                        toolInventory.key = tool;
                        this.gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
