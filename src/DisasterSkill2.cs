/*
 * Runs the tornado skill in four statuses, of which only Stay lasts over time: Prepare and Over
 * each set the next status from inside the setter, so a run goes None, Prepare, Stay, then Over
 * and straight back to None. The small tornadoes are created when Stay starts, moved and checked
 * for contact in update, and all removed in Over.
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
/// The skill of disaster 2 (the tornado): it throws off skillConfig.count small tornadoes, evenly
/// spread around it, that run straight out at its skill speed for skillDelay seconds, killing the
/// humans they touch, and are then removed.
/// </summary>
public class DisasterSkill2 : DisasterSkill
{
    private float _currentDelay;
    private float _delay;
    private DisasterSkill2Status _status;
    private ExtendList<DisasterSkill2Object> _nodes;

    private DisasterSkill2Status status
    {
        get
        {
            return _status;
        }
        set
        {
            _status = value;
            _currentDelay = 0;
            if (_status == DisasterSkill2Status.None)
            {
                disasterNodeObject.playHoldAni();
                stopMoveRate();
            }
            else if (_status == DisasterSkill2Status.Prepare)
            {
                // The tornado has no prepare animation: Prepare passes straight on to Stay.
                startMoveRate();
                disaster.registerSkill();
                // Re-enters the setter; once it returns, _status is Stay and its tornadoes exist.
                status = DisasterSkill2Status.Stay;
            }
            else if (_status == DisasterSkill2Status.Stay)
            {
                _delay = skillDelay;
                createNodes();
            }
            else if (_status == DisasterSkill2Status.Over)
            {
                foreach (var item in _nodes.ToArray)
                {
                    // Each tornado's node is disposed as it leaves the display; _nodes is then
                    // emptied in one step.
                    item.node.parent.RemoveChild(item.node, true);
                }
                _nodes.Clear();

                disaster.removeRegisterSkill();
                // Over never lasts a frame, so checkRunSkill is true again as soon as the
                // tornadoes are gone.
                status = DisasterSkill2Status.None;
            }
        }
    }

    public override void initialize(Dictionary<string, object> parameters)
    {
        base.initialize(parameters);
        _nodes = new ExtendList<DisasterSkill2Object>();
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);
        status = DisasterSkill2Status.None;
    }

    public override void update(float dt)
    {
        base.update(dt);

        if (_status == DisasterSkill2Status.Stay)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill2Status.Over;
            }
        }

        foreach (var item in _nodes.ToArray)
        {
            // distance = dt × skill speed × DisasterSpeedCF; at dt 0.02 and speed 100 each tornado
            // moves 2 × DisasterSpeedCF along its speedVector.
            float distance = dt * disaster.skillMoveSpeed * EduParameter.DisasterSpeedCF;
            item.node.xy += item.speedVector * distance;
            // Contact is checked on each frame for each tornado while it exists.
            unitMgr.checkContactByBoxWithDisasterSkill(item.nodeObject.contactBox, disaster);
        }
    }

    public override void stop()
    {
        base.stop();
    }

    public override bool checkRunSkill()
    {
        return this.status == DisasterSkill2Status.None;
    }

    public override void startRunSkill()
    {
        status = DisasterSkill2Status.Prepare;
        base.startRunSkill();
    }

    #region private methods

    private void createNodes()
    {
        int count = disasterData.skillConfig.count;
        // Tornado i heads at 2π·i/count radians; a count of 0 creates none.
        for (int i = 0; i < count; i++)
        {
            var node = DisasterNode.CreateInstance();
            mainNode.worldNode.disasterNode.AddChild(node);
            // The skeleton is the disaster's own, found as "disaster" plus its id, so disaster 2
            // loads "disaster2".
            SkeletonAnimation_Init.getSkeletonAnimationGGraph("disaster" + disasterData.id, 1, node.saGraph);
            // All start at the big tornado's position and spread from there.
            node.xy = disasterNode.xy;
            node.saGraph.visible = true;
            node.touchable = false;

            var nodeObject = new DisasterNodeObject();
            nodeObject.startWithNode(node);
            nodeObject.disasterData = disasterData;
            nodeObject.playHoldAni();

            // Evenly spread: with 4 tornadoes the headings are 0, 90, 180 and 270 degrees.
            _nodes.Add(new DisasterSkill2Object(2 * Mathf.PI * i / count, node, nodeObject));
        }
    }

    #endregion
}
