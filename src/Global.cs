using System.IO;
using FairyGUI;
using UnityEngine;

/// <summary>
/// The app-wide coordinator, driven by GlobalController.
/// </summary>
public class Global
{
    private static Global _instance;

    public static Global Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Global();
            }
            return _instance;
        }
    }

    public GlobalControlType controlType { get; set; }

    /// <summary>
    /// Keeps every guide from triggering.
    /// </summary>
    public bool DontTriggerGuide;

    /// <summary>
    /// The kind of scene on screen; the main game's is SceneTypeEdu.
    /// </summary>
    public GlobalSceneType sceneType;

    private GComponent _guideLayerNode;

    public bool IsEduScene()
    {
        return sceneType == GlobalSceneType.SceneTypeEdu;
    }

    public void HiddenGuideLayerNode()
    {
        if (_guideLayerNode != null)
        {
            _guideLayerNode.visible = false;
        }
    }

    /// <summary>
    /// Where a signed-in platform's avatar is kept on this device.
    /// </summary>
    public string GetPlatformAvatarPath(string platformIdKey, string platformId)
    {
        return Path.Combine(Application.persistentDataPath, "avatar", platformIdKey + "_" + platformId + ".png");
    }
}
