/*
 * Fades the assigned renderer's material from opaque black toward transparent the first time any
 * collider enters the trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace DalroNia
{
    public class FogOfWarController : MonoBehaviour
    {
        public Renderer renderer;
        private bool changed;
        private void OnTriggerEnter(Collider other)
        {
            StartCoroutine(Fade());
        }

        private void OnTriggerExit(Collider other)
        {

        }

        private void LateUpdate()
        {


        }
        
        /// <summary>
        /// changed is set on the first step, so a later entry skips the loop. Alpha goes 1, 0.9,
        /// 0.8 and so on, one step per frame.
        /// </summary>
        IEnumerator Fade()

        {
            if (!changed)
            {
                for (float alpha = 1f; alpha >= 0; alpha -= 0.1f)
                {
                    // renderer.material gives this renderer its own material instance, so other
                    // renderers sharing the material keep their color.
                    renderer.material.color = new Color(0f, 0f, 0f, alpha);
                    changed = true;

                    yield return null;
                }
            }
            
        }

        /// <summary>
        /// Raises alpha from 0 by 0.1 per frame, the reverse of Fade.
        /// </summary>
        IEnumerator FadeBack()

        {
            float alpha = 0f;

            while (alpha <= 1f)
            {
                renderer.material.color = new Color(0f, 0f, 0f, alpha);

                yield return null;
                alpha +=  0.1f;
            }
        }
    }
}
