// Stand-in for the Unity engine, not Unity itself: the event type the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            this.listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction listener in this.listeners.ToArray())
            {
                listener();
            }
        }
    }
}
