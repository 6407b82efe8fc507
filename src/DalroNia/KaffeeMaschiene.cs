/*
 * Runs a trigger-zone station where the player hands in equipped items against a checklist and
 * then, with enough beans, sets a win flag. While something stays inside the trigger, Update first
 * steps through intro bubble lines with Space. On E, it compares the equipped item's tool objectId
 * with each entry of kaffeeItems, ticks the matching checklist image, empties the inventory slot
 * and counts the delivery. Once the intro is over, it rebuilds the popup and bubble text from the
 * equipped item and checks the bean counter and the delivery count. kaffeeItems,
 * kaffeItemBeschreibung, kaffeeBubbleText and checklist are read with the same index x, so their
 * entries must line up.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalroNia
{
    public class KaffeeMaschiene : MonoBehaviour
    {
        public Tool_Inventory inventory;
        public ItemCollector_Beans beans;
        public GameObject[] kaffeeItems;
        public string[] kaffeItemBeschreibung;
        public string[] kaffeeBubbleText;
        public string[] activeBubbleText;
        private bool startingtext = true;
        private int indexBubbleText = 0;
        public Image eqippedItem;
        public GameObject bubble;
        private bool win = false;
        private bool triggerActive = false;
        public TextMesh popupText;
        private string currentPopupText;
        private string currentBubbleText;
        public Image[] checklist;
        public Sprite check;
        public AudioClip audioClip;
        public AudioClip checkBox;
        private AudioSource audioSource;
        /// <summary>
        /// Checked with equality each frame after the intro; once requiredCoffeeCollected becomes
        /// true, nothing here resets it.
        /// </summary>
        private int requiredItems = 5;
        private int collectedItems = 0;
        private bool requiredCoffeeCollected = false;
        private bool requiredBeansCollected = false;
        /// <summary>
        /// Becomes true only on an E press made while both required flags are already set, and is
        /// never cleared.
        /// </summary>
        public bool Win()
        {
            return win;
        }

        void Awake()
        {
            currentPopupText = "Kaffee Kochen (E)";
            currentBubbleText = "Wie ging das denn nochmal..";
            bubble.GetComponentInChildren<Text>().text = currentBubbleText;

        }


        /// <summary>
        /// No tag or layer check, so any collider entering shows the bubble and enables the Update
        /// logic.
        /// </summary>
        private void OnTriggerEnter(Collider other)
        {
            bubble.GetComponentInChildren<Text>().text = currentBubbleText;
            bubble.SetActive(true);
            triggerActive = true;
        }

        private void OnTriggerStay(Collider other)
        {
            triggerActive = true;
        }

        private void OnTriggerExit(Collider other)
        {
            bubble.SetActive(false);
            triggerActive = false;

        }

        /// <summary>
        /// Every step below runs only while triggerActive is set, so texts, key presses and win
        /// checks are ignored outside the zone.
        /// </summary>
        private void Update()
        {
            if (triggerActive)
            {
                // The bubble shows the text computed in the previous frame, because
                // currentBubbleText is only reassigned further down.
                bubble.GetComponentInChildren<Text>().text = currentBubbleText;
                popupText.text = currentPopupText;
                if (startingtext)
                {
                    // activeBubbleText needs at least four entries: index 3 plus one Space press
                    // gives 4, which ends the intro in the same frame, so index 4 is never read.
                    currentBubbleText = activeBubbleText[indexBubbleText];


                    if (Input.GetKeyDown(KeyCode.Space))
                    {
                        indexBubbleText++;
                    }
                    if (indexBubbleText >= 4)
                    {
                        startingtext = false;
                    }
                }
                Debug.Log(requiredCoffeeCollected);
                Debug.Log(collectedItems);
                if (Input.GetKeyDown("e"))
                {
                    // This check runs before the delivery loop and before the flags are
                    // recomputed, so the win needs a further E press after the last item and beans
                    // are in.
                    if (requiredCoffeeCollected && requiredBeansCollected)
                    {
                        win = true;
                        audioSource = GameObject.Find("PublicAudioPlayer").GetComponentInChildren<AudioSource>();
                        audioSource.clip = audioClip;
                        audioSource.Play();

                    }
                    if (inventory.equipped != null)
                    {
                        for (int x = 0; x < kaffeeItems.Length; x++)
                        {
                            // The repeated null check matters because a match clears equipped
                            // inside the loop, and the break below then stops further comparisons.
                            if (inventory.equipped != null && inventory.equipped.GetComponent<ToolObject>().tool.objectId == kaffeeItems[x].GetComponent<ToolObject>().tool.objectId)
                            {
                                checklist[x].sprite = check;
                                inventory.equipped = null;
                                eqippedItem.enabled = false;
                                audioSource = GameObject.Find("PublicAudioPlayer").GetComponentInChildren<AudioSource>();
                                audioSource.clip = checkBox;
                                audioSource.Play();
                                collectedItems++;
                                currentPopupText = "hmmm";
                                // Handing in any item ends the intro, even if the Space steps were
                                // not finished.
                                startingtext = false;

                            }
                            if (inventory.equipped == null)
                            {
                                break;
                            }

                        }


                    }

                }
                if (!startingtext)
                {



                    if (inventory.equipped == null)
                    {
                        currentPopupText = "Kaffee Kochen (E)";
                        currentBubbleText = "Mir fehlen noch ein paar Zutaten...";
                    }
                    else
                    {
                        // Each non-matching entry writes the rejection text, and a match then
                        // overwrites it and breaks. The result is the item's description if any
                        // entry matches, and the rejection text otherwise.
                        for (int x = 0; x < kaffeeItems.Length; x++)
                        {
                            if (inventory.equipped.GetComponent<ToolObject>().tool.objectId == kaffeeItems[x].GetComponent<ToolObject>().tool.objectId)
                            {
                                currentPopupText = kaffeItemBeschreibung[x];
                                break;
                            }
                            else
                            {
                                currentPopupText = "Damit kann ich keinen Kaffee kochen!";
                            }
                        }
                    }

                    if (inventory.equipped != null)
                    {
                        for (int x = 0; x < kaffeeItems.Length; x++)
                        {
                            // Compares GameObject references rather than objectId, so the bubble
                            // text changes only when the equipped object is the very instance
                            // listed in kaffeeItems.
                            if (inventory.equipped == kaffeeItems[x])
                            {
                                currentBubbleText = kaffeeBubbleText[x];
                            }
                        }
                    }
                    
                     // Beans count as enough from 10 upward; this flag is never cleared either.
                     if (beans.BeanCounter >= 10)
                    {
                        requiredBeansCollected = true;
                    }
                    if(collectedItems == requiredItems){
                        requiredCoffeeCollected = true;
                    }
                    // Checked last, so these texts override the item-based texts set above in the
                    // same frame.
                    if (requiredCoffeeCollected && requiredBeansCollected)
                    {
                        currentPopupText = "Kaffee kochen \n & die Welt retten! (E)";
                        currentBubbleText = "Jetzt habe ich alles was ich brauche um die Welt zu retten!";
                    }
                }
            }
        }
    }
}
