/*
 * On its first frame, replaces the current scene with the scene named Loading.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class StartController : MonoBehaviour
{
    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        // LoadScene by name only works if a scene called Loading is in the build settings.
        SceneManager.LoadScene($"Loading");
    }

    void OnDestroy()
    {
    }
}
