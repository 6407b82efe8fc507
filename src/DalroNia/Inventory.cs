/*
 * Parallel arrays indexed by slot number: a full flag and a slot object for each slot.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalroNia
{
    public class Inventory : MonoBehaviour
    {
        public bool[] isInventoryFull;

        public GameObject[] inventorySlots;
    }
}
