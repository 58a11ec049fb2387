/*
 * Runs the airship skill as two state machines: status times the bombing, while animeStatus times
 * the appear, hold and disappear animations and holds the skill's registration. Prepare starts
 * both and passes straight to Stay; when Stay's skillDelay ends, Over starts the disappear
 * animation and drops status to None in the same step. update advances the two timers apart, and
 * bombs are kept in no list: each drives itself through its transition.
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
/// The skill of disaster 9 (the airship): for skillDelay seconds it drops a bomb every
/// skillConfig.interval seconds. A bomb is a DisasterAirshipNode under the ship: when its
/// transition reaches the "boomAni" label the humans in its box die, and at the end it removes
/// itself. The animation (appearSkill, holdSkill, disappearSkill) runs apart from the bombing.
/// </summary>
public class DisasterSkill9 : DisasterSkill
{
    private float _currentDelay;
    private float _delay;
    private float _currentAnimeDelay;
    private float _animeDelay;
    private float _currentShootInterval;
    private float _shootInterval;
    private DisasterSkill9Status _status;
    private DisasterSkill9AnimeStatus _animeStatus;

    private DisasterSkill9Status status
    {
        get
        {
            return _status;
        }
        set
        {
            _status = value;
            _currentDelay = 0;
            if (_status == DisasterSkill9Status.None)
            {
                stopMoveRate();
            }
            else if (_status == DisasterSkill9Status.Prepare)
            {
                // Bombing starts with the appear animation: Prepare passes straight on to Stay.
                startMoveRate();
                animeStatus = DisasterSkill9AnimeStatus.Prepare;
                // Nested set: on return the status is Stay with its shooting timer reset.
                status = DisasterSkill9Status.Stay;
            }
            else if (_status == DisasterSkill9Status.Stay)
            {
                _delay = skillDelay;
                _currentShootInterval = 0;
                _shootInterval = disasterData.skillConfig.interval;
            }
            else if (_status == DisasterSkill9Status.Over)
            {
                animeStatus = DisasterSkill9AnimeStatus.Over;
                // status reaches None while the disappear animation still plays; checkRunSkill
                // reads only status, so a new run can start then, and its Prepare restarts the
                // appear animation.
                status = DisasterSkill9Status.None;
            }
        }
    }

    /// <summary>
    /// Prepare registers the skill and Over removes it.
    /// </summary>
    private DisasterSkill9AnimeStatus animeStatus
    {
        get
        {
            return _animeStatus;
        }
        set
        {
            _animeStatus = value;
            // Each animation phase times from zero against _animeDelay.
            _currentAnimeDelay = 0;
            if (_animeStatus == DisasterSkill9AnimeStatus.None)
            {
                disasterNodeObject.playHoldAni();
            }
            else if (_animeStatus == DisasterSkill9AnimeStatus.Prepare)
            {
                disaster.registerSkill(false);
                // The appear animation's length sets how long animeStatus stays in Prepare.
                _animeDelay = disasterNodeObject.playAppearAni();
            }
            else if (_animeStatus == DisasterSkill9AnimeStatus.Stay)
            {
                // Anime Stay has no timer and leaves only when status enters Over.
                disasterNodeObject.playHoldAni();
            }
            else if (_animeStatus == DisasterSkill9AnimeStatus.Over)
            {
                _animeDelay = disasterNodeObject.playDisappearAni();
                disaster.removeRegisterSkill(false);
            }
        }
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);
        status = DisasterSkill9Status.None;
    }

    public override void update(float dt)
    {
        base.update(dt);

        if (_status == DisasterSkill9Status.Stay)
        {
            _currentShootInterval += dt;
            // Checked before the phase timer, so a bomb due on the last frame of Stay still drops:
            // skillDelay 3 with interval 1 drops one near each of 1, 2 and 3 seconds.
            if (_currentShootInterval >= _shootInterval)
            {
                // Zeroed, not reduced, so time past the interval is lost.
                _currentShootInterval = 0;
                createNode();
            }

            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill9Status.Over;
            }
        }

        // Runs after the bombing block, so the disappear animation started by Over in this frame
        // already counts this frame's dt.
        if (_animeStatus == DisasterSkill9AnimeStatus.Prepare)
        {
            _currentAnimeDelay += dt;
            if (_currentAnimeDelay >= _animeDelay)
            {
                animeStatus = DisasterSkill9AnimeStatus.Stay;
            }
        }
        else if (_animeStatus == DisasterSkill9AnimeStatus.Over)
        {
            _currentAnimeDelay += dt;
            if (_currentAnimeDelay >= _animeDelay)
            {
                animeStatus = DisasterSkill9AnimeStatus.None;
            }
        }
    }

    public override void stop()
    {
        base.stop();
    }

    public override bool checkRunSkill()
    {
        return this.status == DisasterSkill9Status.None;
    }

    public override void startRunSkill()
    {
        status = DisasterSkill9Status.Prepare;
        base.startRunSkill();
    }

    #region private methods
    private void createNode()
    {
        var node = DisasterAirshipNode.CreateInstance();
        mainNode.worldNode.disasterEffectNode.AddChild(node);
        // Placed at the gun position as it is at this moment.
        node.xy = disasterNodeObject.shootP;
        // The callback runs when the transition reaches "boomAni"; it captures node and disaster,
        // so the box checked is this bomb's.
        node.playMove(delegate ()
        {
            // Guards against the hook arriving after the disaster has gone.
            if (unitMgr != null)
            {
                unitMgr.checkContactByBoxWithDisasterSkill(node.contactBox, disaster);
            }
        }, true);
    }
    #endregion
}
