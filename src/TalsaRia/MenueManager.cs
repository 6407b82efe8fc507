/*
 * Toggles CreditsPanel from two buttons that share one handler. Start hides the panel and clears
 * credits, and each click flips both. The flag matches the panel's visibility while only this
 * class changes them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Security.Authentication.ExtendedProtection;


namespace TalsaRia
{
    public class MenueManager : MonoBehaviour
    {

        public GameObject CreditsPanel;
        public Button m_Credits_Button;
        public Button m_Close_Button;
        public bool credits;

        // Start is called before the first frame update
        void Start()
        {
            CreditsPanel.SetActive(false);
            credits = false;

            m_Credits_Button.onClick.AddListener(TaskOnClick);
            m_Close_Button.onClick.AddListener(TaskOnClick);
        
        }

        /// <summary>
        /// Flips on the flag, not on which button was pressed, so clicking close while the panel is
        /// hidden opens it.
        /// </summary>
        void TaskOnClick()
        {
            if (!credits)
            {
                CreditsPanel.SetActive(true);
                credits = true;
            }
            else if (credits)
            {
                CreditsPanel.SetActive(false);
                credits = false;
            }
        }
    

        void Update()
        {
            
        }
    }
}
