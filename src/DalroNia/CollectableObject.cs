/*
 * Shows the assigned Collectable's sprite in the world. When the Player touches it, it puts a copy
 * of itemSpriteUI into an inventory slot and destroys itself. Start finds the Inventory under the
 * object tagged Player, so that object must exist when this one starts.
 */
using System;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DalroNia
{
    public class CollectableObject : MonoBehaviour
    {
        public Collectable collectable;
        public Image itemSpriteUI;
        private Inventory inventory;
  
        private SpriteRenderer sprite;

        private void Start()
        {
            sprite = GetComponent<SpriteRenderer>();
            sprite.sprite = collectable.sprite;
            inventory = GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<Inventory>();
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag("Player"))
            {
                // The loop only tests whether any slot is free; the slot marked and filled is
                // always the one at collectable.objectId. With every slot full, nothing happens
                // and the object stays.
                for (int x = 0; x < inventory.inventorySlots.Length; x++)
                {
                    if (!inventory.isInventoryFull[x])
                    {
                        inventory.isInventoryFull[collectable.objectId] = true;
                        itemSpriteUI.sprite = collectable.sprite;
                        Instantiate(itemSpriteUI, inventory.inventorySlots[collectable.objectId].transform, false);
                        Destroy(gameObject);
                        break;
                    }
                }
            }
        }
    }
}
