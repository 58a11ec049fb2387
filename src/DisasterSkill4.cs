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
/// One arrow. speedVector is a unit direction.
/// </summary>
public class DisasterSkill4ArrowObject
{
    public Vector2 speedVector;
    public DisasterArrowNode node;

    public DisasterSkill4ArrowObject(float radian, DisasterArrowNode node)
    {
        speedVector = FloatConvert.toV2(radian);
        this.node = node;
    }
}
/// <summary>
/// The skill of disaster 4 (the chariot): for skillDelay seconds it shoots an arrow ahead every
/// skillConfig.interval seconds. Arrows fly at skillConfig.speed metres a second, kill the humans
/// they touch and are removed once they leave the space.
/// </summary>
public class DisasterSkill4 : DisasterSkill
{
    private float _currentDelay;
    private float _delay;
    private float _currentShootInterval;
    private float _shootInterval;
    private Rect _containsBox;
    private DisasterSkill4Status _status;
    private ExtendList<DisasterSkill4ArrowObject> _nodes;

    private DisasterSkill4Status status
    {
        get
        {
            return _status;
        }
        set
        {
            _status = value;
            _currentDelay = 0;
            if (_status == DisasterSkill4Status.None)
            {
                disasterNodeObject.playHoldAni();
                stopMoveRate();
            }
            else if (_status == DisasterSkill4Status.Prepare)
            {
                // The chariot has no prepare animation: Prepare passes straight on to Stay.
                startMoveRate();
                disaster.registerSkill();
                status = DisasterSkill4Status.Stay;
            }
            else if (_status == DisasterSkill4Status.Stay)
            {
                _delay = skillDelay;
                _currentShootInterval = 0;
                _shootInterval = disasterData.skillConfig.interval;
            }
            else if (_status == DisasterSkill4Status.Over)
            {
                // Arrows already shot fly on until they leave the space.
                disaster.removeRegisterSkill();
                status = DisasterSkill4Status.None;
            }
        }
    }

    public override void initialize(Dictionary<string, object> parameters)
    {
        base.initialize(parameters);
        _nodes = new ExtendList<DisasterSkill4ArrowObject>();
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);

        var space = (Space)unitMgr.space;
        _containsBox = space.containsBox;

        status = DisasterSkill4Status.None;
    }

    public override void update(float dt)
    {
        base.update(dt);

        if (_status == DisasterSkill4Status.Stay)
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
                status = DisasterSkill4Status.Over;
            }
        }

        foreach (var item in _nodes.ToArray)
        {
            item.node.xy += disasterData.skillConfig.speed * item.speedVector * dt * mainNode.meter;

            unitMgr.checkContactByBoxWithDisasterSkill(item.node.contactBox, disaster);
            if (_containsBox.Contains(item.node.xy) == false)
            {
                item.node.parent.RemoveChild(item.node, true);
                _nodes.Remove(item);
            }
        }
    }

    public override void stop()
    {
        base.stop();
    }

    public override bool checkRunSkill()
    {
        return this.status == DisasterSkill4Status.None;
    }

    public override void startRunSkill()
    {
        status = DisasterSkill4Status.Prepare;
        base.startRunSkill();
    }

    #region private methods
    private void createNode()
    {
        var node = DisasterArrowNode.CreateInstance();
        node.touchable = false;
        mainNode.worldNode.disasterEffectNode.AddChild(node);
        node.scaleX = disasterNode.scaleX;
        node.xy = disasterNodeObject.shootP;
        // The node faces left while its scaleX is positive, so the arrow flies toward -x then and
        // toward +x otherwise.
        _nodes.Add(new DisasterSkill4ArrowObject(node.scaleX > 0 ? Mathf.PI : 0, node));
    }
    #endregion
}
