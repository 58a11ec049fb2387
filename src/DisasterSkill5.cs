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
/// The skill of disaster 5 (the zombie): it rises (holdPrepare), hunts (holdSkill) for skillDelay
/// seconds, killing the humans under its whole body, then slumps (holdOver). While it hunts it
/// walks straight to the nearest human and picks the next one when it gets there or is dropped.
/// </summary>
public class DisasterSkill5 : DisasterSkill
{
    private float _currentDelay;
    private float _delay;
    private Vector2 _sp;
    private float _distance;
    private DisasterSkill5Status _status;
    private DisasterSkill5MoveStatus _moveStatus;

    /// <summary>
    /// holdPrepare and holdOver are animations of the plain disaster, so Prepare plays before the
    /// skill is registered and Over after it is removed.
    /// </summary>
    private DisasterSkill5Status status
    {
        get
        {
            return _status;
        }
        set
        {
            _status = value;
            _currentDelay = 0;
            if (_status == DisasterSkill5Status.None)
            {
                disasterNodeObject.playHoldAni();
            }
            else if (_status == DisasterSkill5Status.Prepare)
            {
                _delay = disasterNodeObject.playHoldPrepareAni();
            }
            else if (_status == DisasterSkill5Status.Stay)
            {
                _delay = skillDelay;
                disaster.registerSkill(false);
                disasterNodeObject.playHoldAni();
                startMoveRate();
                disaster.ignoreHomingFollow = true;
                moveStatus = DisasterSkill5MoveStatus.Prepare;
            }
            else if (_status == DisasterSkill5Status.Over)
            {
                moveStatus = DisasterSkill5MoveStatus.None;
                disaster.ignoreHomingFollow = false;
                stopMoveRate();
                disaster.removeRegisterSkill(false);
                _delay = disasterNodeObject.playHoldOverAni();
            }
        }
    }

    /// <summary>
    /// There is no same-value guard, so dragEnd can set Prepare again to pick a new target from
    /// where the zombie was dropped.
    /// </summary>
    private DisasterSkill5MoveStatus moveStatus
    {
        get
        {
            return _moveStatus;
        }
        set
        {
            _moveStatus = value;
            if (_moveStatus == DisasterSkill5MoveStatus.Prepare)
            {
                // Heads for the nearest human that can still be hit. With none about, the target is
                // where it stands, so the leg ends at once and the next frame looks again.
                _sp = disaster.contactBox.center;
                Vector2 tp = _sp;
                float minD = float.MaxValue;
                foreach (Unit u in unitMgr.units[UnitManager.GroupHuman])
                {
                    if (((HumanLocus)u.skillManager.getSkill("HumanLocus")).canContact == false)
                    {
                        continue;
                    }
                    float d = Vector2.Distance(u.contactBox.center, _sp);
                    if (d < minD)
                    {
                        minD = d;
                        tp = u.contactBox.center;
                    }
                }

                _distance = Vector2.Distance(_sp, tp);
                disaster.updateVelocity(Vector2Convert.radian(_sp, tp, disaster.moveSpeedRadian));
                moveStatus = DisasterSkill5MoveStatus.Stay;
            }
            else if (_moveStatus == DisasterSkill5MoveStatus.Over)
            {
                moveStatus = DisasterSkill5MoveStatus.Prepare;
            }
        }
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);
        status = DisasterSkill5Status.None;
    }

    public override void update(float dt)
    {
        base.update(dt);

        if (_status == DisasterSkill5Status.Prepare)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill5Status.Stay;
            }
        }
        else if (_status == DisasterSkill5Status.Stay)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill5Status.Over;
            }
        }
        else if (_status == DisasterSkill5Status.Over)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill5Status.None;
            }
        }

        // No hits or steps while the player is dragging the hazard.
        if (disaster.dragging == true)
        {
            return;
        }

        if (_moveStatus == DisasterSkill5MoveStatus.Stay)
        {
            if (Vector2.Distance(disaster.contactBox.center, _sp) >= _distance)
            {
                moveStatus = DisasterSkill5MoveStatus.Over;
            }
        }

        if (_status == DisasterSkill5Status.Stay)
        {
            // The bite reaches the whole drawn body, which is wider than the plain contact box.
            unitMgr.checkContactByBoxWithDisasterSkill(disasterNodeObject.sizeBox, disaster);
        }
    }

    public override void stop()
    {
        base.stop();
    }

    public override bool checkRunSkill()
    {
        return this.status == DisasterSkill5Status.None;
    }

    public override void startRunSkill()
    {
        status = DisasterSkill5Status.Prepare;
        base.startRunSkill();
    }

    public override void dragEnd()
    {
        if (_moveStatus == DisasterSkill5MoveStatus.Stay)
        {
            moveStatus = DisasterSkill5MoveStatus.Prepare;
        }
        base.dragEnd();
    }
}
