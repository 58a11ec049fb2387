/*
 * Homing follow callbacks: supply the source and target units and the source angle, and take the
 * new velocity angle in radians.
 */
using System.IO.Compression;
using DG.Tweening;
using FairyGUI;
using UnityEngine;
using Unity.Mathematics;
using Ixladex;

public delegate void OnCustomAction();

public interface HomingFollowDelegate {
    Unit homingFollowSourceUnit();

    float homingFollowSourceUnitRadian();

    Unit homingFollowTargetUnit();

    void homingFollowUpdateLinearVelocity(float radian);
}
