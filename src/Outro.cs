/*
 * On start, calls InvokeStart on the assigned BulkInvoker.
 */
using UnityEngine;

public class Outro : MonoBehaviour
{
    public BulkInvoker inv;
    void Start ()
    {
        inv.InvokeStart();
    }
}
