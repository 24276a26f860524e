// Stand-in for the game engine's UI button, event system and scene manager (UnityEngine.UI,
// UnityEngine.EventSystems, UnityEngine.SceneManagement). Scenes are builders registered by name
// in EngineLoop.scenes; a load swaps the scene at the end of the frame.
using System;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public class ButtonClickedEvent
        {
            Action listeners;
            public void AddListener(Action call) { listeners += call; }
            public void Invoke() { listeners?.Invoke(); }
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current { get; private set; }
        public GameObject currentSelectedGameObject;
        EventSystem() { current = this; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadSceneAsync(string sceneName) { EngineLoop.nextScene = sceneName; }
        public static Scene GetActiveScene() { return new Scene { name = EngineLoop.scene }; }
    }
}
