/*
 * Carries one moving disaster copy: its node, its node object and a direction vector converted
 * from the given angle in radians.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using EducationUI;
using SkillUI;
using EducationObject;
using Spine.Unity;
public class DisasterSkill2Object
{
    public Vector2 speedVector;
    public DisasterNode node;
    public DisasterNodeObject nodeObject;

    public DisasterSkill2Object(float radian, DisasterNode node, DisasterNodeObject nodeObject)
    {
        this.speedVector = FloatConvert.toV2(radian);
        this.node = node;
        this.nodeObject = nodeObject;
    }
}
