using UnityEngine;

/// <summary>
/// Tears down the tutorial node when this object is destroyed, so it does not outlive the scene.
/// </summary>
public class PretreatEducationController : MonoBehaviour
{
    void OnDestroy()
    {
        // The node may never have been created, hence the null check.
        if (EducationUI.EducationNode.Instance != null)
        {
            EducationUI.EducationNode.Instance.OnDestroy();
        }
    }
}
