/*
 * Plays a two-step intro and then loads build index 3. First Intro1 shows with the zirp sound for
 * 4 seconds, then Intro2 with the light sound for 1 second. check is true only during the second
 * step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace TalsaRia
{
    public class IntroManager : MonoBehaviour
    {
        public GameObject Intro1;
        public GameObject Intro2;
        public bool check;

        /// <summary>
        /// Unity runs an IEnumerator Start as a coroutine, so the waits below span frames.
        /// </summary>
        IEnumerator Start()
        {
            Intro1.SetActive(true);
            Intro2.SetActive(false);
            check = false;
            SoundManager.PlaySound("zirp");

            yield return new WaitForSeconds(4.0f);
            check = true;
            Intro1.SetActive(false);
            Intro2.SetActive(true);
            SoundManager.PlaySound("light");
            yield return new WaitForSeconds(1.0f);
            check = false;

            Master();
        }

        public void Master()
        {
            SceneManager.LoadScene(3);

        }
    }
}
