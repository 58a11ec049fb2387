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
        // Below the loading window, which the built screen then closes.
        GRoot.inst.AddChildAt(EducationUI.EducationNode.CreateInstance(), 0);
        GameLib.NotificationCenter.NotificationCenter.Default.Post(LoadingWindow.LoadingCloseWindowNotification, null, SceneName.BlackScene.ToString());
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
