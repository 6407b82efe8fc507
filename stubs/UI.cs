// Stand-in for the game engine's UI and scene loading (UnityEngine.UI, UnityEngine.SceneManagement), written
// from the scripts' calls. Nothing is drawn: a click is the host invoking a button's onClick.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private Action calls;

            public void AddListener(Action call)
            {
                calls += call;
            }

            public void Invoke()
            {
                calls?.Invoke();
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene loads at the end of the frame (Engine.Frame).
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.requested = sceneBuildIndex;
        }
    }
}
