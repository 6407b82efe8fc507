/*
 * Hides con in Awake. When e is pressed inside the trigger and the player's Tool_Inventory holds
 * key, it shows con and hides textBubble. Any collider entering makes it accessible, and this
 * class never hides con again.
 */
using System;
using JetBrains.Annotations;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DalroNia
{
    public class DoorTeleporterContorller : MonoBehaviour
    {
        private Tool_Inventory tool;
        public Tool key;
        public GameObject con;

        public GameObject textBubble;

        private bool accessible;

        private void Awake()
        {
           tool = GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<Tool_Inventory>();
           con.SetActive(false);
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
            if (Input.GetKeyDown("e") && accessible == true)
            {
                if (tool.key == key)
                {
                    con.SetActive(true);
                    textBubble.SetActive(false);
                }
            }
        }
    }
}
