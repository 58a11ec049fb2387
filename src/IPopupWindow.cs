/*
 * Contract for a popup built on a FairyGUI component: package and resource names, background
 * alpha, app-quit permissions, top-resource display, and closing with an optional
 * removed-from-stage callback.
 */
using UnityEngine;
using FairyGUI;

public interface IPopupWindow {
    GComponent MainNode { get; }

    bool HasBackgroundAlphaChannel { get; set; }

    string PackageName { get; set; }

    string ResourceName { get; set; }

    float BackgroundAlpha { get; set; }

    bool CanAppQuit { get; set; }

    bool ProhibitAppQuit { get; set; }

    bool OnShowWindow { get; set; }

    bool CanQuit();

    bool CanShowTopResource { get; set; }

    void CloseWindowDoEvent(OnRemovedFromStageEvent removedFromStageEvent = null);

    void addRemovedFromStageEvent(OnRemovedFromStageEvent removedFromStageEvent = null);

    void reloadTopResource();
}
