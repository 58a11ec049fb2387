/*
 * Runs a timed beam attack on the disaster's skeleton as a four-state cycle: None, Prepare, Stay,
 * Over, then back to None. startRunSkill enters Prepare, and update moves to the next phase once
 * _currentDelay reaches the length returned by that phase's animation call. The status setter does
 * each phase's setup and teardown. update only counts time and, during Stay and while the disaster
 * is not being dragged, casts contact rays along the line between two bones for each tracked
 * object.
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
public class DisasterSkill12 : DisasterSkill
{
    /// <summary>
    /// Time spent in the current phase; the status setter resets it to 0 on every change.
    /// </summary>
    private float _currentDelay;
    /// <summary>
    /// Length of the current phase, taken from the animation call made when the phase began.
    /// </summary>
    private float _delay;
    private DisasterSkill12Status _status;
    /// <summary>
    /// Gets one entry per startWithUnit call, each pairing the skeleton with the two bones that
    /// bound the beam.
    /// </summary>
    private ExtendList<DisasterSkill12Object> _objs;
    private bool _test;

    private DisasterSkill12Status status
    {
        get
        {
            return _status;
        }
        set
        {
            // Assigning the current value does nothing, so the phase timer is not restarted.
            if (_status == value)
            {
                return;
            }
            _status = value;
            _currentDelay = 0;
            if (_status == DisasterSkill12Status.None)
            {
                disasterNodeObject.playHoldAni();
            }
            else if (_status == DisasterSkill12Status.Prepare)
            {
                disaster.registerSkill(false);
                _delay = disasterNodeObject.playHoldPrepareAni();
                disaster.ignoreHomingFollow = true;
                disaster.ignoreNodeScaleX = true;
                this.startMoveRate();
            }
            else if (_status == DisasterSkill12Status.Stay)
            {
                // Stay lasts three plays of the hold animation, so a 0.5 s hold gives a 1.5 s
                // beam.
                _delay = disasterNodeObject.playHoldAni() * 3;
                if (_test == true)
                {
                    foreach (DisasterSkill12Object obj in _objs)
                    {
                        obj.node.visible = true;
                    }
                }
                disaster.DisasterNode_PositionChangedEvent();
            }
            else if (_status == DisasterSkill12Status.Over)
            {
                _delay = disasterNodeObject.playHoldOverAni();

                if (_test == true)
                {
                    foreach (DisasterSkill12Object obj in _objs)
                    {
                        obj.node.visible = false;
                    }
                }
                // Undoes each setting Prepare made: it unregisters the skill, stops the move rate
                // and restores homing follow and X scaling.
                disaster.removeRegisterSkill(false);
                this.stopMoveRate();
                disaster.ignoreHomingFollow = false;
                disaster.ignoreNodeScaleX = false;
            }
        }
    }

    public override void initialize(Dictionary<string, object> parameters)
    {
        base.initialize(parameters);
        _objs = new ExtendList<DisasterSkill12Object>();
        _test = false;
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);

        var obj = new DisasterSkill12Object();

        obj.sa = disaster.sa;
        // The beam runs from the root bone toward this bone, and updateContactByObject reads both
        // each frame.
        obj.bone = disaster.sa.skeleton.FindBone("box3");
        obj.root = disaster.sa.skeleton.FindBone("jiguang");
        _objs.Add(obj);

        if (_test == true)
        {
            var node = global::EducationUI.UnitCollideNode.CreateInstance();
            disasterNode.parent.AddChild(node);
            node.visible = false;
            obj.node = node;
        }
    }

    public override void update(float dt)
    {
        base.update(dt);

        // Phase changes happen before the drag check, so the timing keeps running while the
        // disaster is dragged.
        if (_status == DisasterSkill12Status.Prepare)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill12Status.Stay;
            }
        }
        else if (_status == DisasterSkill12Status.Stay)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill12Status.Over;
            }
        }
        else if (_status == DisasterSkill12Status.Over)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = DisasterSkill12Status.None;
            }
        }

        if (disaster.dragging == true)
        {
            return;
        }

        // Contacts are tested only in Stay, including the frame in which Stay was just entered.
        if (_status == DisasterSkill12Status.Stay)
        {
            foreach (var item in _objs.ToArray)
            {
                updateContactByObject(item);
            }
        }
    }

    public override void stop()
    {
        base.stop();
    }

    public override bool checkRunSkill()
    {
        return this.status == DisasterSkill12Status.None;
    }

    public override void startRunSkill()
    {
        status = DisasterSkill12Status.Prepare;
        base.startRunSkill();
    }

    #region private methods
    /// <summary>
    /// Casts two parallel rays in the beam's direction, one on each side of the root bone. Each ray
    /// is offset by 40 times the vector for the beam angle turned a quarter turn one way or the
    /// other. The debug node uses the same span, 80 tall, and the root-to-bone length as its width.
    /// </summary>
    private void updateContactByObject(DisasterSkill12Object obj)
    {
        Vector2 p1 = disaster.nodeObject.getXYByBone(obj.root, obj.sa.graph);
        Vector2 p2 = disaster.nodeObject.getXYByBone(obj.bone, obj.sa.graph);

        float radian = Vector2Convert.radian(p1, p2);
        Vector2 v = FloatConvert.toV2(radian);

        int distance = 40;
        Vector2 p3 = FloatConvert.toV2(radian + Mathf.PI / 2);
        Vector2 p4 = p1 + distance * p3;

        unitMgr.checkContactByRayWithDisasterSkill(p4, v, disaster);

        Vector2 p5 = FloatConvert.toV2(radian - Mathf.PI / 2);
        Vector2 p6 = p1 + distance * p5;

        unitMgr.checkContactByRayWithDisasterSkill(p6, v, disaster);

        // This debug outline is drawn only when _test is true, and initialize sets it to false.
        if (_test == true)
        {
            obj.node.graph.size = new Vector2(Vector2.Distance(p1, p2), distance * 2);
            obj.node.rotation = FloatConvert.toAngle(radian);
            obj.node.xy = p1;
        }
    }

    /// <summary>
    /// Casts a single ray from p1 toward p2 with no side offsets.
    /// </summary>
    private void updateContactByPoint(Vector2 p1, Vector2 p2)
    {
        float radian = Vector2Convert.radian(p1, p2);
        Vector2 v = FloatConvert.toV2(radian);

        unitMgr.checkContactByRayWithDisasterSkill(p1, v, disaster);
    }
    #endregion
}
