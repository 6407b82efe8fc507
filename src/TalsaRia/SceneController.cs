/*
 * Public methods that load scenes by build index or quit, each except Intro setting Time.timeScale
 * back to 1. GameManager sets timeScale to 0 while paused or while Info shows.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace TalsaRia
{
    public class SceneController : MonoBehaviour
    {
        public void SceneSwitch()
        {
            SceneManager.LoadScene(3);
            // LoadScene finishes at the end of the frame, so setting timeScale after the call
            // still reaches the new scene.
            Time.timeScale = 1;
        }

        public void Quit()
        {
            Application.Quit();
            Time.timeScale = 1;

        }

        public void Menue()
        {
            SceneManager.LoadScene(0);
            Time.timeScale = 1;
        }

        public void Restart()
        {
            SceneManager.LoadScene(3);
            // Restart also clears the static pause flag; GameManager.Start clears it again after
            // the load.
            GameManager.pause = false;
            Time.timeScale = 1;
        }

        public void Yes()
        {
            SceneManager.LoadScene(0);
            Time.timeScale = 1;
        }

        public void Intro()
        {
            SceneManager.LoadScene(4);
        }
    }
}
