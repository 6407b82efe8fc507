/*
 * Moves this pickup into the first free inventory slot when the Player touches it. The slot is
 * flagged full, a copy of itemSprite is parented to that slot, and this object is destroyed. With
 * every slot full, nothing happens and the pickup stays.
 */
using System;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DalroNia
{
    public class PickUpItem : MonoBehaviour
    {
        private Inventory inventory;
        [CanBeNull] public GameObject itemSprite;

        private void Start()
        {
            inventory = GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<Inventory>();
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag("Player"))
            {
                for (int x = 0; x < inventory.inventorySlots.Length; x++)
                {
                    if (!inventory.isInventoryFull[x])
                    {
                        inventory.isInventoryFull[x] = true;
                        Instantiate(itemSprite, inventory.inventorySlots[x].transform, false);
                        Destroy(gameObject);
                        break;
                    }
                }
            }
        }
    }
}
