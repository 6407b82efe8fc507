/*
 * Plays a short ending, then shows WinPanel. Win1 shows with the cat1 sound for a second, then
 * Win2 with the cat2 sound for a second. check is true only during the second step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace TalsaRia
{
    public class WinEnding : MonoBehaviour
    {
        public GameObject Win1;
        public GameObject Win2;
        public GameObject WinPanel;
        public GameObject Menue;

        public bool check;

        /// <summary>
        /// Unity runs an IEnumerator Start as a coroutine; WaitForSeconds counts scaled time, so
        /// with timeScale 0 the panel never appears.
        /// </summary>
        IEnumerator Start()
        {
            WinPanel.SetActive(false);
            Win1.SetActive(true);
            Win2.SetActive(false);
            check = false;
            SoundManager.PlaySound("cat1");

            yield return new WaitForSeconds(1.0f);
            check = true;
            Win1.SetActive(false);
            Win2.SetActive(true);
            SoundManager.PlaySound("cat2");
            yield return new WaitForSeconds(1.0f);
            check = false;

            WinPanel.SetActive(true);


        }
    }
}
