// Stand-in for the Unity engine, not Unity itself: scene loading and the UI raycast the game's
// scripts call.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Unloads every object not kept by DontDestroyOnLoad, makes sceneName the active scene and
        /// has the host build it. A scene not in Engine.scenes is reported and not loaded.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            if (!Engine.scenes.TryGetValue(sceneName, out Action build))
            {
                Console.Error.WriteLine("Scene '" + sceneName + "' is not in the build.");
                return;
            }
            Engine.objects.RemoveAll(o => !o.Marked(g => g.kept));
            Engine.activeScene = sceneName;
            build();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }

    public class PointerEventData
    {
        public Vector2 position;

        public PointerEventData(EventSystem eventSystem)
        {
        }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
        public Vector2 screenPosition;
    }
}

namespace UnityEngine.UI
{
    public class GraphicRaycaster : MonoBehaviour
    {
        /// <summary>
        /// Adds each active UI object whose RectTransform contains the pointer.
        /// </summary>
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            foreach (GameObject o in Engine.objects)
            {
                RectTransform rect = o.transform as RectTransform;
                if (rect != null && o.activeInHierarchy
                    && Math.Abs(eventData.position.x - rect.position.x) < rect.size.x / 2
                    && Math.Abs(eventData.position.y - rect.position.y) < rect.size.y / 2)
                {
                    resultAppendList.Add(new RaycastResult { gameObject = o, screenPosition = eventData.position });
                }
            }
        }
    }
}
