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
/// The skill of disaster 8 (the giant robot): it crushes (holdSkill) for skillDelay seconds,
/// killing the humans under its whole body.
/// </summary>
public class DisasterSkill8 : DisasterSkill
{
    private float _currentDelay;
    private float _delay;
    private DisasterSkill8Status _status;

    private DisasterSkill8Status status
    {
        get
        {
            return _status;
        }
        set
        {
            _status = value;
            _currentDelay = 0;
            if (_status == DisasterSkill8Status.None)
            {
                disasterNodeObject.playHoldAni();
                stopMoveRate();
            }
            else if (_status == DisasterSkill8Status.Prepare)
            {
                // The robot has no prepare animation: Prepare passes straight on to Stay.
                startMoveRate();
                disaster.registerSkill();
                status = DisasterSkill8Status.Stay;
            }
            else if (_status == DisasterSkill8Status.Stay)
            {
                _delay = skillDelay;
            }
            else if (_status == DisasterSkill8Status.Over)
            {
                disaster.removeRegisterSkill();
                status = DisasterSkill8Status.None;
            }
        }
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);
        status = DisasterSkill8Status.None;
    }

    public override void update(float dt)
    {
        base.update(dt);

        if (_status == DisasterSkill8Status.Stay)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill8Status.Over;
            }
        }

        // No hits while the player is dragging the hazard.
        if (disaster.dragging == true)
        {
            return;
        }

        if (_status == DisasterSkill8Status.Stay)
        {
            // The crush reaches the whole drawn body, which is wider than the plain contact box.
            unitMgr.checkContactByBoxWithDisasterSkill(disasterNodeObject.sizeBox, disaster);
        }
    }

    public override void stop()
    {
        base.stop();
    }

    public override bool checkRunSkill()
    {
        return this.status == DisasterSkill8Status.None;
    }

    public override void startRunSkill()
    {
        status = DisasterSkill8Status.Prepare;
        base.startRunSkill();
    }
}
