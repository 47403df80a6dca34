using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
/// <summary>
/// Invokes a list of events at once.
/// </summary>
public class BulkInvoker : MonoBehaviour
{
    public List<UnityEvent> events = new List<UnityEvent>();
    public void InvokeStart()
    {
        for (int i = 0; i < this.events.Count; i++)
        {
            this.events[i].Invoke();
        }
    }
}
