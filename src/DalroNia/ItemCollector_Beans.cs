/*
 * Counts objects tagged Bean that touch this object's trigger. Each is destroyed and audioClip
 * plays on the source found under PublicAudioPlayerIII. GameManager reads BeanCounter each frame
 * for its display and its time-out check.
 */
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;
using TalsaRia;

namespace DalroNia
{
    public class ItemCollector_Beans : MonoBehaviour
    {
        public AudioClip audioClip;
        private AudioSource audioSource;

        private int beanCount = 0;

        public int BeanCounter => beanCount;


        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag("Bean"))
            {
                audioSource = GameObject.Find("PublicAudioPlayerIII").GetComponentInChildren<AudioSource>();
                audioSource.clip = audioClip;
                audioSource.Play();

                Destroy(other.gameObject);
                beanCount++;
            } 
        }
    }
}
