/*
 * Runs a timed skill as a state machine. startRunSkill moves it from None to Prepare, and update
 * then advances Prepare, Stay and Over in turn, each once its timer reaches the delay the setter
 * chose, before returning to None. Every assignment to status resets the timer and plays that
 * phase's animation. During Stay, on frames when the disaster isn't being dragged, units are
 * checked for contact against the node's size box.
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
/// The skill of disaster 6 (the dragon): it rises (appearSkill), burns the humans under its whole
/// body with fire (holdSkill) for skillDelay seconds, then settles (disappearSkill).
/// </summary>
public class DisasterSkill6 : DisasterSkill
{
    private float _currentDelay;
    private float _delay;
    private DisasterSkill6Status _status;

    /// <summary>
    /// Only this setter writes _status, so every phase change runs its side effects here; assigning
    /// the same value again restarts its timer and animation.
    /// </summary>
    private DisasterSkill6Status status
    {
        get
        {
            return _status;
        }
        set
        {
            _status = value;
            _currentDelay = 0;
            if (_status == DisasterSkill6Status.None)
            {
                disasterNodeObject.playHoldAni();
                this.stopMoveRate();
            }
            else if (_status == DisasterSkill6Status.Prepare)
            {
                disaster.registerSkill(false);
                this.startMoveRate();
                // Prepare lasts as long as the appear animation reports: if playAppearAni returns
                // 1.5, Stay begins on the first frame where the summed dt reaches 1.5.
                _delay = disasterNodeObject.playAppearAni();
            }
            else if (_status == DisasterSkill6Status.Stay)
            {
                _delay = skillDelay;
                disasterNodeObject.playHoldAni();
            }
            else if (_status == DisasterSkill6Status.Over)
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
        status = DisasterSkill6Status.None;
    }

    public override void update(float dt)
    {
        base.update(dt);

        // Overshoot is dropped: the setter zeroes _currentDelay, so time past _delay is not
        // carried into the next phase.
        if (_status == DisasterSkill6Status.Prepare)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill6Status.Stay;
            }
        }
        else if (_status == DisasterSkill6Status.Stay)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill6Status.Over;
            }
        }
        else if (_status == DisasterSkill6Status.Over)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill6Status.None;
            }
        }

        // Dragging skips only the contact check; the phase timers above keep running, so a drag
        // still uses up Stay time.
        if (disaster.dragging == true)
        {
            return;
        }

        if (_status == DisasterSkill6Status.Stay)
        {
            // The fire reaches the whole drawn body, which is wider than the plain contact box.
            unitMgr.checkContactByBoxWithDisasterSkill(disasterNodeObject.sizeBox, disaster);
        }
    }

    public override void stop()
    {
        base.stop();
    }

    /// <summary>
    /// Only None accepts a new run; startRunSkill itself does not check this.
    /// </summary>
    public override bool checkRunSkill()
    {
        return this.status == DisasterSkill6Status.None;
    }

    public override void startRunSkill()
    {
        // Status is set before base.startRunSkill, so registering and the appear animation come
        // first.
        status = DisasterSkill6Status.Prepare;
        base.startRunSkill();
    }
}
