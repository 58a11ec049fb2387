/*
 * Parameterless callback run when a node leaves the stage.
 */
using FairyGUI;
using DG.Tweening;
using UnityEngine;

public delegate void OnRemovedFromStageEvent();
