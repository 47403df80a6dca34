using UnityEngine;
/// <summary>
/// Enforces the root object to not be destroyed.
/// </summary>
public class DontDestroyOnLoadS : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Keeps this object alive through SceneManager.LoadScene calls.
        DontDestroyOnLoad(this.gameObject);
    }
}
