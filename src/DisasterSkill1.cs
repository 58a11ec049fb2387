using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using EducationUI;
using SkillUI;
using EducationObject;
using Spine.Unity;
/// <summary>
/// The skill of disaster 1 (the mammoth): it rears up (appearSkill), then stomps (holdSkill) for
/// skillDelay seconds, killing the humans under its whole body. It has no wind-down animation.
/// </summary>
public class DisasterSkill1 : DisasterSkill
{
    /// <summary>
    /// Whether the disaster shows its tap tips: set from EducationData.FirstOpen when a disaster 1
    /// is made.
    /// </summary>
    public static bool Disaster1IsShowTips;

    private float _currentDelay;
    private float _delay;
    private DisasterSkill1Status _status;

    private DisasterSkill1Status status
    {
        get
        {
            return _status;
        }
        set
        {
            _status = value;
            _currentDelay = 0;
            if (_status == DisasterSkill1Status.None)
            {
                disasterNodeObject.playHoldAni();
                this.stopMoveRate();
            }
            else if (_status == DisasterSkill1Status.Prepare)
            {
                disaster.registerSkill(false);
                this.startMoveRate();
                _delay = disasterNodeObject.playAppearAni();
            }
            else if (_status == DisasterSkill1Status.Stay)
            {
                _delay = skillDelay;
                disasterNodeObject.playHoldAni();
            }
            else if (_status == DisasterSkill1Status.Over)
            {
                disaster.removeRegisterSkill();
                status = DisasterSkill1Status.None;
            }
        }
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);
        status = DisasterSkill1Status.None;
    }

    public override void update(float dt)
    {
        base.update(dt);

        if (_status == DisasterSkill1Status.Prepare)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill1Status.Stay;
            }
        }
        else if (_status == DisasterSkill1Status.Stay)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill1Status.Over;
            }
        }

        // No hits while the player is dragging the hazard.
        if (disaster.dragging == true)
        {
            return;
        }

        if (_status == DisasterSkill1Status.Stay)
        {
            // The stomp reaches the whole drawn body, which is wider than the plain contact box.
            unitMgr.checkContactByBoxWithDisasterSkill(disasterNodeObject.sizeBox, disaster);
        }
    }

    public override void stop()
    {
        base.stop();
    }

    public override bool checkRunSkill()
    {
        return this.status == DisasterSkill1Status.None;
    }

    public override void startRunSkill()
    {
        status = DisasterSkill1Status.Prepare;
        base.startRunSkill();
    }
}
