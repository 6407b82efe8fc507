/*
 * Plays a short ending, then shows LosePanel. Lose1 shows with the cat1 sound for a second, then
 * Lose2 with the explosion sound for a second. check is true only during the second step. Unity
 * runs this Start as a coroutine, and its waits count scaled time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace TalsaRia
{
    public class LoseEnding : MonoBehaviour
    {
        public GameObject Lose1;
        public GameObject Lose2;
        public GameObject LosePanel;
        public GameObject Menue;

        public bool check;

        IEnumerator Start()
        {
            LosePanel.SetActive(false);
            Lose1.SetActive(true);
            Lose2.SetActive(false);
            check = false;
            SoundManager.PlaySound("cat1");

            yield return new WaitForSeconds(1.0f);
            check = true;
            Lose1.SetActive(false);
            Lose2.SetActive(true);
            SoundManager.PlaySound("explosion");
            yield return new WaitForSeconds(1.0f);
            check = false;

            LosePanel.SetActive(true);


        }
    }
}
