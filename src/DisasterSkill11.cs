/*
 * Runs the helicopter skill as a timed state machine: startRunSkill moves status from None to
 * Prepare, and update advances Prepare, Stay and Over by comparing _currentDelay with _delay,
 * while the setter starts each phase's animation and resets the timer. checkRunSkill allows a new
 * run only in None. Explosions live in _nodes and are updated every frame whatever the status.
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
/// The skill of disaster 11 (the helicopter): it climbs (appearSkill), fires (holdSkill) for
/// skillDelay seconds, then levels off (disappearSkill). While it fires, a DisasterBoomSaNode
/// explodes under its gun every skillConfig.interval seconds; an explosion kills the humans in its
/// box while canBox holds and is removed once isDel is set.
/// </summary>
public class DisasterSkill11 : DisasterSkill
{
    private float _currentDelay;
    private float _delay;
    private float _currentShootInterval;
    private float _shootInterval;
    private DisasterSkill11Status _status;
    private ExtendList<DisasterBoomSaNode> _nodes;

    private DisasterSkill11Status status
    {
        get
        {
            return _status;
        }
        set
        {
            _status = value;
            // Each phase times from zero; _delay is the length of the phase just entered.
            _currentDelay = 0;
            if (_status == DisasterSkill11Status.None)
            {
                disasterNodeObject.playHoldAni();
                this.stopMoveRate();
            }
            else if (_status == DisasterSkill11Status.Prepare)
            {
                disaster.registerSkill(false);
                this.startMoveRate();
                // The appear animation's length returned here is how long Prepare lasts.
                _delay = disasterNodeObject.playAppearAni();
            }
            else if (_status == DisasterSkill11Status.Stay)
            {
                _delay = skillDelay;
                _currentShootInterval = 0;
                // Read when Stay begins, so the first explosion comes one full interval after the
                // climb ends.
                _shootInterval = disasterData.skillConfig.interval;
                disasterNodeObject.playHoldAni();
            }
            else if (_status == DisasterSkill11Status.Over)
            {
                // The wind-down still plays the skill's animation, so the skill is removed after it
                // starts.
                _delay = disasterNodeObject.playDisappearAni();
                disaster.removeRegisterSkill(false);
            }
        }
    }

    public override void initialize(Dictionary<string, object> parameters)
    {
        base.initialize(parameters);
        _nodes = new ExtendList<DisasterBoomSaNode>();
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);
        status = DisasterSkill11Status.None;
    }

    public override void update(float dt)
    {
        base.update(dt);

        if (_status == DisasterSkill11Status.Prepare)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill11Status.Stay;
            }
        }
        else if (_status == DisasterSkill11Status.Stay)
        {
            _currentShootInterval += dt;
            // Shooting is checked before the phase timer, so on the frame Stay ends a due
            // explosion still fires: with skillDelay 3 and interval 1, explosions come near 1, 2
            // and 3 seconds.
            if (_currentShootInterval >= _shootInterval)
            {
                // Reset to zero rather than reduced by the interval, so time past the interval is
                // dropped and long frames stretch the spacing.
                _currentShootInterval = 0;
                createNode();
            }

            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill11Status.Over;
            }
        }
        else if (_status == DisasterSkill11Status.Over)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill11Status.None;
            }
        }

        // Explosions already started burn out after the skill ends.
        foreach (var node in _nodes.ToArray)
        {
            node.updateStatus(dt);
            // The box is checked on every frame canBox holds, not once per explosion.
            if (node.canBox == true)
            {
                unitMgr.checkContactByBoxWithDisasterSkill(node.contactBox, disaster);
            }
            if (node.isDel == true)
            {
                // Disposed as it leaves the display list, and dropped from _nodes so it is not
                // updated again.
                node.parent.RemoveChild(node, true);
                _nodes.Remove(node);
            }
        }
    }

    public override void stop()
    {
        base.stop();
    }

    public override bool checkRunSkill()
    {
        return this.status == DisasterSkill11Status.None;
    }

    public override void startRunSkill()
    {
        status = DisasterSkill11Status.Prepare;
        base.startRunSkill();
    }

    #region private methods
    private void createNode()
    {
        var node = DisasterBoomSaNode.CreateInstance();
        // Keeps the explosion from taking pointer input.
        node.touchable = false;
        mainNode.worldNode.disasterEffectNode.AddChild(node);
        // The gun position is read once, at creation.
        node.xy = disasterNodeObject.shootP;
        node.playMove();
        _nodes.Add(node);
    }
    #endregion
}
