/*
 * Plays named sound effects from anywhere through the static PlaySound. Awake loads the clips from
 * Resources into static fields and stores this object's AudioSource statically. A SoundManager
 * must therefore have woken before any PlaySound call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


namespace TalsaRia
{
    public class SoundManager : MonoBehaviour
    {
        public static AudioClip zirp;

        public static AudioClip light;

        public static AudioClip cat1;

        public static AudioClip cat2;

        public static AudioClip explosion;



        public static AudioClip Whoosh;

        /// <summary>
        /// All calls share this source, so each PlaySound replaces the clip and cuts off a sound
        /// still playing.
        /// </summary>
        static AudioSource audioSrc;

        void Awake()
        {
            // Resources.Load returns null when no clip of that name exists under a Resources
            // folder.
            Whoosh = Resources.Load<AudioClip>("whoosh_swish_high_big_05");
            zirp = Resources.Load<AudioClip>("352514__soundauthor_a__ambience-night-wildlife-a");
            light = Resources.Load<AudioClip>("410972__soundauthor_b__light-switch-on");
            cat1 = Resources.Load<AudioClip>("485952__soundauthor_c__cat-hissing");
            cat2 = Resources.Load<AudioClip>("436541__soundauthor_d__cat-meow");
            explosion = Resources.Load<AudioClip>("explosion_large_07");


            audioSrc = GetComponent<AudioSource>();

        }
        // Update is called once per frame
        void Update()
        {

        }

        public static void PlaySound(string clip)
        {
            // Matching is exact and case-sensitive; an unknown name matches no case and plays
            // nothing.
            switch (clip)
            {
                case "Whoosh":
                    audioSrc.clip = Whoosh;
                    audioSrc.Play();
                    break;

                case "zirp":
                    audioSrc.clip = zirp;
                    audioSrc.Play();
                    break;

                case "light":
                    audioSrc.clip = light;
                    audioSrc.Play();
                    break;

                case "cat1":
                    audioSrc.clip = cat1;
                    audioSrc.Play();
                    break;

                case "cat2":
                    audioSrc.clip = cat2;
                    audioSrc.Play();
                    break;

                case "explosion":
                    audioSrc.clip = explosion;
                    audioSrc.Play();
                    break;

            }
        }
    }
}
