/*
 * Runs disaster 3's skill as a timed cycle: None, then Prepare, Stay and Over, then back to None.
 * The status setter does each phase's entry work and resets the phase timer, and update advances
 * the timer and moves on when it reaches _delay. While the phase is Stay and the disaster is not
 * dragged, every frame hits the humans under the body box. checkRunSkill lets the base interval or
 * a tap start a run only from None.
 */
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
/// The skill of disaster 3 (the thundercloud): it gathers (appearSkill), strikes the humans under
/// its whole body with lightning (holdSkill) for skillDelay seconds, then clears (disappearSkill).
/// </summary>
public class DisasterSkill3 : DisasterSkill
{
    private float _currentDelay;
    private float _delay;
    private DisasterSkill3Status _status;

    private DisasterSkill3Status status
    {
        get
        {
            return _status;
        }
        set
        {
            _status = value;
            // Every phase change restarts the count, so each phase is timed from zero.
            _currentDelay = 0;
            if (_status == DisasterSkill3Status.None)
            {
                disasterNodeObject.playHoldAni();
                this.stopMoveRate();
            }
            else if (_status == DisasterSkill3Status.Prepare)
            {
                disaster.registerSkill(false);
                this.startMoveRate();
                // Prepare lasts as long as the appear animation that playAppearAni reports.
                _delay = disasterNodeObject.playAppearAni();
            }
            else if (_status == DisasterSkill3Status.Stay)
            {
                // For example, with skillDelay 3 and dt 0.5, Stay ends on the sixth frame, when
                // _currentDelay reaches 3.0.
                _delay = skillDelay;
                disasterNodeObject.playHoldAni();
            }
            else if (_status == DisasterSkill3Status.Over)
            {
                // The wind-down still plays the skill's animation, so the skill is removed after it
                // starts.
                _delay = disasterNodeObject.playDisappearAni();
                disaster.removeRegisterSkill(false);
            }
        }
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);
        status = DisasterSkill3Status.None;
    }

    public override void update(float dt)
    {
        base.update(dt);

        // The timers run before the drag check, so phases keep advancing while the disaster is
        // dragged.
        if (_status == DisasterSkill3Status.Prepare)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill3Status.Stay;
            }
        }
        else if (_status == DisasterSkill3Status.Stay)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill3Status.Over;
            }
        }
        else if (_status == DisasterSkill3Status.Over)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill3Status.None;
            }
        }

        // A drag only suppresses the hits below; the animation and phase timing go on.
        if (disaster.dragging == true)
        {
            return;
        }

        if (_status == DisasterSkill3Status.Stay)
        {
            // The lightning reaches the whole drawn body, which is wider than the plain contact box.
            unitMgr.checkContactByBoxWithDisasterSkill(disasterNodeObject.sizeBox, disaster);
        }
    }

    public override void stop()
    {
        base.stop();
    }

    public override bool checkRunSkill()
    {
        // The base update counts the skill interval only while this holds, so the interval stays
        // frozen during a run.
        return this.status == DisasterSkill3Status.None;
    }

    public override void startRunSkill()
    {
        // The phase is set before the base call, as the base expects; the base then resets the
        // interval and counts the use.
        status = DisasterSkill3Status.Prepare;
        base.startRunSkill();
    }
}
