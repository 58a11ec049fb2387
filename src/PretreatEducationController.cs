using UnityEngine;
using FairyGUI;

/// <summary>
/// The game scene: its start builds the main screen of the current area (EducationNode) from the
/// EducationUI package, and it tears the node down when this object is destroyed, so the node does
/// not outlive the scene.
/// </summary>
public class PretreatEducationController : MonoBehaviour
{
    void Start()
    {
        EducationUI.EducationUIBinder.BindAll();
        UIPackage.AddPackage("UI/EducationUI");
        Global.Instance.sceneType = GlobalSceneType.SceneTypeEdu;
        GRoot.inst.AddChild(EducationUI.EducationNode.CreateInstance());
    }

    void OnDestroy()
    {
        // The node may never have been created, hence the null check.
        if (EducationUI.EducationNode.Instance != null)
        {
            EducationUI.EducationNode.Instance.OnDestroy();
        }
    }
}
