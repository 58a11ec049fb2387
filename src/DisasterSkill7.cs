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
/// The skill of disaster 7 (the tank): for skillDelay seconds it fires a shell every
/// skillConfig.interval seconds. A shell is a DisasterTankNode at the gun: when its transition
/// reaches the "boomAni" label the humans in its box die, and at the end it removes itself.
/// </summary>
public class DisasterSkill7 : DisasterSkill
{
    private float _currentDelay;
    private float _delay;
    private float _currentShootInterval;
    private float _shootInterval;
    private DisasterSkill7Status _status;

    private DisasterSkill7Status status
    {
        get
        {
            return _status;
        }
        set
        {
            _status = value;
            _currentDelay = 0;
            if (_status == DisasterSkill7Status.None)
            {
                disasterNodeObject.playHoldAni();
                stopMoveRate();
            }
            else if (_status == DisasterSkill7Status.Prepare)
            {
                // The tank has no prepare animation: Prepare passes straight on to Stay.
                startMoveRate();
                disaster.registerSkill();
                status = DisasterSkill7Status.Stay;
            }
            else if (_status == DisasterSkill7Status.Stay)
            {
                _delay = skillDelay;
                _currentShootInterval = 0;
                _shootInterval = disasterData.skillConfig.interval;
            }
            else if (_status == DisasterSkill7Status.Over)
            {
                disaster.removeRegisterSkill();
                status = DisasterSkill7Status.None;
            }
        }
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);
        status = DisasterSkill7Status.None;
    }

    public override void update(float dt)
    {
        base.update(dt);

        if (_status == DisasterSkill7Status.Stay)
        {
            _currentShootInterval += dt;
            if (_currentShootInterval >= _shootInterval)
            {
                _currentShootInterval = 0;
                createNode();
            }

            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill7Status.Over;
            }
        }
    }

    public override void stop()
    {
        base.stop();
    }

    public override bool checkRunSkill()
    {
        return this.status == DisasterSkill7Status.None;
    }

    public override void startRunSkill()
    {
        status = DisasterSkill7Status.Prepare;
        base.startRunSkill();
    }

    #region private methods
    private void createNode()
    {
        var node = DisasterTankNode.CreateInstance();
        node.touchable = false;
        mainNode.worldNode.disasterEffectNode.AddChild(node);
        node.scaleX = disasterNode.scaleX;
        node.xy = disasterNodeObject.shootP;
        node.playMove(delegate ()
        {
            // Guards against the hook arriving after the disaster has gone.
            if (unitMgr != null)
            {
                unitMgr.checkContactByBoxWithDisasterSkill(node.contactBox, disaster);
            }
        });
    }
    #endregion
}
