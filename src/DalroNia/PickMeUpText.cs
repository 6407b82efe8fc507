/*
 * Shows the child TextMesh while any collider is in this trigger and hides it on exit. The child
 * must start active, since GetComponentInChildren skips inactive objects.
 */
using UnityEngine;

namespace DalroNia
{
    public class PickMeUpText : MonoBehaviour
    {

        private TextMesh text;

        private void Awake()
        {
            text = GetComponentInChildren<TextMesh>();
            text.gameObject.SetActive(false);
        }

        private void OnTriggerEnter(Collider other)
        {
            text.gameObject.SetActive(true);
        }

        private void OnTriggerExit(Collider other)
        {
            text.gameObject.SetActive(false);
        }
    }
}
