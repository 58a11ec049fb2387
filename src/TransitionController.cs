using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Lifecycle hooks are empty; this component currently does nothing at runtime.
/// </summary>
public class TransitionController : MonoBehaviour
{
    void OnDestroy()
    {
    }

	void Awake () {
	
	}

	// Use this for initialization
	void Start () {
	
	}
}
