/*
 * Shows einschalten with this object's text while the Player stays in the trigger, and hides it
 * one second after the Player leaves. Re-entering within that second does not cancel the pending
 * hide, but OnTriggerStay shows the bubble again on the next physics step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TalsaRia
{
    public class TriggerCollider : MonoBehaviour
    {
        public string text;
        public GameObject einschalten;

        private void OnTriggerStay(Collider other)
        {
            if (other.gameObject.tag == "Player")
            {
                einschalten.SetActive(true);
                einschalten.GetComponentInChildren<Text>().text = text;
            }
        }

        private void OnTriggerExit(Collider other)
        {
            if (other.gameObject.tag == "Player")
            {
                StartCoroutine(ausblenden());
            }
        }

        IEnumerator ausblenden()
        {
            yield return new WaitForSeconds(1);
            einschalten.SetActive(false);
        }
    }
}
