// A plain stand-in for the Unity engine's UI and scene loading.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    /// <summary>
    /// What is typed shows in its text component.
    /// </summary>
    public class InputField : Behaviour
    {
        public Text textComponent;

        public string text
        {
            get { return textComponent.text; }
            set { textComponent.text = value; }
        }
    }

    public class Button : Behaviour
    {
        public Action onClick;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene registered under that name takes the place of the loaded one at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }
    }
}
