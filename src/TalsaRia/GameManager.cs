/*
 * Runs the level: a countdown in secondsLeft, the bean display, the start Info panel, pausing and
 * a confirm panel. Start freezes time until m_Start hides Info. Update counts down and loads build
 * index 5 when time runs out with fewer than 10 beans, or 6 when kaffeeMaschiene reports a win. It
 * also toggles pause on Escape. Player scripts skip their work while the static pause flag is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DalroNia;


namespace TalsaRia
{
    public class GameManager : MonoBehaviour
    {
        public GameObject textDisplay;
        public GameObject WinPanel;
        public GameObject LosePanel;
        public GameObject PausePanel;
        public GameObject Restart;
        public GameObject yes;
        public GameObject no;
        public GameObject ScrewDriverText;
        public GameObject Sprechblase;
        public GameObject SurePanel;
        public GameObject Info;
        public KaffeeMaschiene kaffeeMaschiene;
        public Button m_Forfeit;
        public Button m_No;
        public Button m_Start;
        public ItemCollector_Beans beans;
        public Text counterText;

        private int counter = 0;
       
        public float secondsLeft;
        public bool takingAway = false;
        /// <summary>
        /// Static, so it is readable without a reference; Start resets it because static values
        /// survive scene loads.
        /// </summary>
        public static bool pause;
        public bool sure;
        public bool gameOver;
       


        void Start()
        {


            pause = false;
            Sprechblase.SetActive(false);
            WinPanel.SetActive(false);
            LosePanel.SetActive(false);
            PausePanel.SetActive(false);
            SurePanel.SetActive(false);
            // m_Forfeit and m_No share TaskOnClick, so either button toggles SurePanel.
            m_Forfeit.onClick.AddListener(TaskOnClick);
            m_No.onClick.AddListener(TaskOnClick);
            m_Start.onClick.AddListener(OnClick);

            Info.SetActive(true);

            Cursor.visible = true;

            // The countdown uses Time.deltaTime, so it stays still until OnClick sets timeScale to
            // 1.
            Time.timeScale = 0;
        }

        void OnClick()
        {

            Info.SetActive(false);
            Cursor.visible = false;

            Time.timeScale = 1;

        }
        void TaskOnClick()
        {
            if (!sure)
            {
                SurePanel.SetActive(true);
                sure = true;
            }
            else if (sure)
            {
                SurePanel.SetActive(false);
                sure = false;
            }
        }


        // Update is called once per frame
        void Update()
        {
            if (secondsLeft > 0)
            {
                secondsLeft -= Time.deltaTime;
                // Rounded before splitting: 125.6 seconds rounds to 126 and shows as 02:06.
                int minutes = Mathf.RoundToInt(secondsLeft) / 60;
                int seconds = Mathf.RoundToInt(secondsLeft) % 60;
                textDisplay.GetComponent<Text>().text = minutes.ToString("00") + ":" + seconds.ToString("00");

                // counter holds the bean count from the previous frame, since it is updated
                // further down.
                if (secondsLeft < 0 && counter < 10)
                {
                    Cursor.visible = true;
                    gameOver = true;
                    SceneManager.LoadScene(5);


                }

                else if (kaffeeMaschiene.Win() && secondsLeft > 0)
                {
                    // Reached only while time remains and kaffeeMaschiene reports a win.
                    Cursor.visible = true;
                    gameOver = true;

                    SceneManager.LoadScene(6);
                }
                if (beans != null)
                {

                    counterText.text = "" + beans.BeanCounter;
                    counter = beans.BeanCounter;


                }
            }

            if (pause == false && Input.GetKeyDown(KeyCode.Escape))
            {
                PausePanel.SetActive(true);
                pause = true;
                Cursor.visible = true;
                Time.timeScale = 0;
            }

            else if (pause == true && Input.GetKeyDown(KeyCode.Escape))
            {
                PausePanel.SetActive(false);
                pause = false;
                SurePanel.SetActive(false);
                sure = false;

                // If Info is still up, resuming keeps time frozen, so pausing before m_Start does
                // not start the clock.
                Time.timeScale = Info.activeSelf ? 0 : 1;
                Cursor.visible = Info.activeSelf;
            }

        }


    }
}
