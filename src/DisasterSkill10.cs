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
/// The skill of disaster 10 (the black hole): it opens (appearSkill), swallows the humans over its
/// whole body (holdSkill) for skillDelay seconds, then closes (disappearSkill).
/// </summary>
public class DisasterSkill10 : DisasterSkill
{
    private float _currentDelay;
    private float _delay;
    private DisasterSkill10Status _status;

    private DisasterSkill10Status status
    {
        get
        {
            return _status;
        }
        set
        {
            _status = value;
            _currentDelay = 0;
            if (_status == DisasterSkill10Status.None)
            {
                disasterNodeObject.playHoldAni();
                this.stopMoveRate();
            }
            else if (_status == DisasterSkill10Status.Prepare)
            {
                disaster.registerSkill(false);
                this.startMoveRate();
                _delay = disasterNodeObject.playAppearAni();
            }
            else if (_status == DisasterSkill10Status.PrepareOver)
            {
                // The hole is open: PrepareOver passes straight on to Stay.
                status = DisasterSkill10Status.Stay;
            }
            else if (_status == DisasterSkill10Status.Stay)
            {
                _delay = skillDelay;
                disasterNodeObject.playHoldAni();
            }
            else if (_status == DisasterSkill10Status.Over)
            {
                // The closing still plays the skill's animation, so the skill is removed after it
                // starts.
                _delay = disasterNodeObject.playDisappearAni();
                disaster.removeRegisterSkill(false);
            }
        }
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);
        status = DisasterSkill10Status.None;
    }

    public override void update(float dt)
    {
        base.update(dt);

        if (_status == DisasterSkill10Status.Prepare)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill10Status.PrepareOver;
            }
        }
        else if (_status == DisasterSkill10Status.Stay)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill10Status.Over;
            }
        }
        else if (_status == DisasterSkill10Status.Over)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill10Status.None;
            }
        }

        // No hits while the player is dragging the hazard.
        if (disaster.dragging == true)
        {
            return;
        }

        if (_status == DisasterSkill10Status.Stay)
        {
            // The hole reaches the whole drawn body, which is wider than the plain contact box.
            unitMgr.checkContactByBoxWithDisasterSkill(disasterNodeObject.sizeBox, disaster);
        }
    }

    public override void stop()
    {
        base.stop();
    }

    public override bool checkRunSkill()
    {
        return this.status == DisasterSkill10Status.None;
    }

    public override void startRunSkill()
    {
        status = DisasterSkill10Status.Prepare;
        base.startRunSkill();
    }
}
