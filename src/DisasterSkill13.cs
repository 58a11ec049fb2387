/*
 * Moves the disaster in a zigzag between the left and right edges of its move box, stopping at
 * each waypoint to fire bullets horizontally. startWithUnit builds two mirrored waypoint lists.
 * Entering Prepare picks the nearest edge stop and heads there, and each arrival runs
 * ShootPrepare, Shoot, ShootOver and Stay before the next leg. The status setter does each phase's
 * setup, while update advances timers, detects arrival by distance travelled, and moves, hit-tests
 * and removes bullets. The run ends after three Stay entries, or once skillDelay seconds have
 * passed in Prepare and Stay.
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
public class DisasterSkill13BulletObject
{
    public Vector2 speedVector;
    public DisasterBulletNode node;
    /// <summary>
    /// Set when the bullet leaves the play area; flagged bullets are removed after the update loop.
    /// </summary>
    public bool deleteLater;
    public SpaceMoveBox originMoveBox;

    public DisasterSkill13BulletObject(float radian, DisasterBulletNode node)
    {
        speedVector = FloatConvert.toV2(radian);
        this.node = node;
    }
}
public class DisasterSkill13Object
{
    /// <summary>
    /// 1 marks an edge stop that can be chosen as the first target. 2 marks an in-between point on
    /// the opposite edge, reached only by stepping through the list.
    /// </summary>
    public int type;
    public Vector2 vector;
}
public class DisasterSkill13: DisasterSkill
{
    /// <summary>
    /// Counts time only in Prepare and Stay; reaching _time, which is set from skillDelay, ends the
    /// run.
    /// </summary>
    private float _currentTime;
    private float _time;
    /// <summary>
    /// Shared counter for ShootPrepare, Shoot and ShootOver; each phase sets _shootDelay to its own
    /// length when entered.
    /// </summary>
    private float _currentShootDelay;
    private float _shootDelay;
    private float _currentShootInterval;
    private float _shootInterval;
    /// <summary>
    /// _sp is where the current leg started and _tp is its target; arrival means having moved
    /// _distance away from _sp.
    /// </summary>
    private Vector2 _sp;
    private Vector2 _tp;
    /// <summary>
    /// The step (+1 or -1) through _currentPoints, and next to it the index of the current target
    /// in that list.
    /// </summary>
    private int _diffIndex;
    private int _currIndex;
    /// <summary>
    /// Number of Stay entries this run; reaching _count ends the run.
    /// </summary>
    private int _currentCount;
    private int _count;
    private float _distance;

    private ExtendList<DisasterSkill13BulletObject> _nodes;

    /// <summary>
    /// Play area taken from the space in startWithUnit; bullets outside it are removed.
    /// </summary>
    private Rect _containsBox;

    /// <summary>
    /// One counter shared by all bullet checks, which limits how often the containment test runs.
    /// </summary>
    private float _currentCheckContainsBoxDelay;

    private float _checkContainsBoxDelay;

    private DisasterSkill13Status _status;
    private ExtendList<DisasterSkill13Object> _points;
    private ExtendList<DisasterSkill13Object> _points1;
    private ExtendList<DisasterSkill13Object> _points2;
    private ExtendList<DisasterSkill13Object> _currentPoints;

    private DisasterSkill13Status status
    {
        get
        {
            return _status;
        }
        set
        {
            // There is no equality guard, so reassigning a status re-runs its branch; dragEnd
            // relies on this to retarget.
            var oldValue = _status;
            _status = value;

            if (_status == DisasterSkill13Status.None)
            {
                disasterNodeObject.playHoldAni();
                stopMoveRate();
            }
            else if (_status == DisasterSkill13Status.Prepare)
            {
                // Run-wide setup happens only when starting from None, so a re-entry from dragEnd
                // keeps the elapsed time.
                if (oldValue == DisasterSkill13Status.None)
                {
                    _currentTime = 0;
                    _time = skillDelay;
                    startMoveRate();
                    disaster.registerSkill(false);
                    disaster.ignoreContactSpace = true;
                    disaster.ignoreHomingFollow = true;
                }

                _currentCount = 0;
                _count = 3;

                float minD = float.MaxValue;
                _sp = unit.node.xy;

                DisasterSkill13Object minP = null;
                // Picks the closest type-1 point over both lists; the strict < keeps the first of
                // equal distances.
                foreach (DisasterSkill13Object p in _points.ToArray)
                {
                    if (p.type == 2)
                    {
                        continue;
                    }
                    float d = Vector2.Distance(p.vector, _sp);
                    if (d < minD)
                    {
                        minD = d;
                        _tp = p.vector;
                        minP = p;
                    }
                }

                // Example: a nearest point at index 6 of 9 gives 6 > 4, so the walk steps -1 back
                // toward index 0.
                _currentPoints = _points1.Contains(minP) ? _points1 : _points2;
                _currIndex = _currentPoints.IndexOf(minP);
                _diffIndex = _currIndex > (_currentPoints.Count / 2) ? -1 : 1;

                _distance = Vector2.Distance(_sp, _tp);
                disaster.updateVelocity(Vector2Convert.radian(_sp, _tp));
            }
            else if (_status == DisasterSkill13Status.ShootPrepare)
            {
                // Steps to the next waypoint and bounces at the ends. With 9 points, index 9 turns
                // the step to -1 and gives 7; index -1 turns it to +1 and gives 1.
                _currIndex = _currIndex + _diffIndex;
                if (_currIndex < 0)
                {
                    _diffIndex = _diffIndex * -1;
                    _currIndex = _currIndex + _diffIndex * 2;
                }
                else if (_currIndex >= _currentPoints.Count)
                {
                    _diffIndex = _diffIndex * -1;
                    _currIndex = _currIndex + _diffIndex * 2;
                }

                DisasterSkill13Object p = _currentPoints[_currIndex];

                _tp = p.vector;
                _sp = unit.node.xy;
                _distance = Vector2.Distance(_sp, _tp);
                disaster.updateVelocity(Vector2Convert.radian(_sp, _tp));

                _shootDelay = disasterNodeObject.playHoldPrepareAni();
                _currentShootDelay = 0;

                // The 'skill' speed multiplier stays 0 while aiming and firing. Stay or Over sets
                // it back to 1, so movement toward the new _tp resumes in Stay.
                disaster.skillSpeedMulObj.set("skill", 0);
            }
            else if (_status == DisasterSkill13Status.Shoot)
            {
                _currentShootDelay = 0;

                // Firing lasts skillConfig.value1 seconds, with a bullet pair every
                // skillConfig.interval seconds.
                _shootDelay = disasterData.skillConfig.value1;

                _currentShootInterval = 0;
                _shootInterval = disasterData.skillConfig.interval;
                disasterNodeObject.playHoldAni();
            }
            else if (_status == DisasterSkill13Status.ShootOver)
            {
                _shootDelay = disasterNodeObject.playHoldOverAni();
                _currentShootDelay = 0;
            }
            else if (_status == DisasterSkill13Status.Stay)
            {
                disaster.skillSpeedMulObj.set("skill", 1);

                // The third Stay goes straight to Over, so no leg follows the last volley.
                _currentCount++;
                if (_currentCount >= _count)
                {
                    status = DisasterSkill13Status.Over;
                }
            }
            else if (_status == DisasterSkill13Status.Over)
            {
                disaster.skillSpeedMulObj.set("skill", 1);

                // Over unregisters the skill and clears the ignore flags, then sets None in the
                // same call, where the move rate stops.
                disaster.removeRegisterSkill();
                disaster.ignoreContactSpace = false;
                
                disaster.ignoreHomingFollow = false;
                status = DisasterSkill13Status.None;
            }
        }
    }

    public override void initialize(Dictionary<string, object> parameters)
    {
        base.initialize(parameters);
        _points = new ExtendList<DisasterSkill13Object>();
        _points1 = new ExtendList<DisasterSkill13Object>();
        _points2 = new ExtendList<DisasterSkill13Object>();
        _currentPoints = new ExtendList<DisasterSkill13Object>();
        _nodes = new ExtendList<DisasterSkill13BulletObject>();

        _checkContainsBoxDelay = 1;
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);

        var space = (Space)unitMgr.space;
        _containsBox = space.containsBox;

        // With count 4 and d 0.25, _points1 gets five type-1 stops on the left edge at 0, 0.25,
        // 0.5, 0.75 and 1 of the height. These are interleaved with four type-2 points on the
        // right edge at 0.125 to 0.875, nine in all. _points2 mirrors this across the box.
        int count = 4;

        float d = 1f / count;

        float minX = disaster.moveBox.minX;
        float minY = disaster.moveBox.minY;
        float maxX = disaster.moveBox.maxX;
        float maxY = disaster.moveBox.maxY;

        for (int i = 0; i <= count; i++)
        {
            DisasterSkill13Object p = new DisasterSkill13Object();
            p.type = 1;
            p.vector = new Vector2(minX, minY + (maxY - minY) * i * d);
            _points1.Add(p);

            if (i != count)
            {
                DisasterSkill13Object p1 = new DisasterSkill13Object();
                p1.type = 2;
                p1.vector = new Vector2(maxX, minY + (maxY - minY) * (i + 0.5f) * d);
                _points1.Add(p1);
            }
        }

        for (int i = 0; i <= count; i++)
        {
            DisasterSkill13Object p = new DisasterSkill13Object();
            p.type = 1;
            p.vector = new Vector2(maxX, minY + (maxY - minY) * i * d);
            _points2.Add(p);

            if (i != count)
            {
                DisasterSkill13Object p1 = new DisasterSkill13Object();
                p1.type = 2;
                p1.vector = new Vector2(minX, minY + (maxY - minY) * (i + 0.5f) * d);
                _points2.Add(p1);
            }
        }

        // _points holds all 18 points for the nearest-point search, while the side lists keep the
        // zigzag order.
        _points.AddRange(_points1.list);
        _points.AddRange(_points2.list);

        status = DisasterSkill13Status.None;
    }

    public override void update(float dt)
    {
        base.update(dt);

        if (_status == DisasterSkill13Status.Prepare || _status == DisasterSkill13Status.Stay)
        {
            if (disaster.dragging == false)
            {
                // Arrival is measured as the distance from the leg start, not from the target.
                if (Vector2.Distance(unit.node.xy, _sp) >= _distance)
                {
                    status = DisasterSkill13Status.ShootPrepare;
                }
            }
        }
        else if (_status == DisasterSkill13Status.ShootPrepare)
        {
            _currentShootDelay += dt;
            if (_currentShootDelay >= _shootDelay)
            {
                status = DisasterSkill13Status.Shoot;
            }
        }
        else if (_status == DisasterSkill13Status.Shoot)
        {
            _currentShootDelay += dt;
            if (_currentShootDelay >= _shootDelay)
            {
                status = DisasterSkill13Status.ShootOver;
            }

            // Fire timing starts at 0 on entering Shoot, so the first pair appears after one full
            // interval.
            _currentShootInterval += dt;
            if (_currentShootInterval >= _shootInterval)
            {
                _currentShootInterval = 0;
                createNode();
            }
        }
        else if (_status == DisasterSkill13Status.ShootOver)
        {
            _currentShootDelay += dt;
            if (_currentShootDelay >= _shootDelay)
            {
                status = DisasterSkill13Status.Stay;
            }
        }

        // Runs after the phase checks, so it can end a Stay entered earlier in this same frame.
        if (_status == DisasterSkill13Status.Prepare || _status == DisasterSkill13Status.Stay)
        {
            _currentTime += dt;
            if (_currentTime >= _time)
            {
                status = DisasterSkill13Status.Over;
            }
        }

        bool needDelete = false;
        foreach (var item in _nodes.ToArray)
        {
            // Bullet speed comes from skillConfig.speed, scaled by the meter factor and the frame
            // time.
            item.node.xy += disasterData.skillConfig.speed * item.speedVector * dt * mainNode.meter;

            unitMgr.checkContactByBoxWithDisasterSkill(item.node.contactBox, disaster);
            // Deleting during the loop only flags the item; RemoveAll drops the flagged items once
            // the loop ends.
            if (updateContactWithSpace(item.node, dt) == true)
            {
                item.node.parent.RemoveChild(item.node, true);
                item.node = null;
                item.deleteLater = true;

                needDelete = true;
            }
        }

        if (needDelete == true)
        {
            _nodes.RemoveAll(delegate (DisasterSkill13BulletObject o)
            {
                return o.deleteLater;
            });
        }
    }

    public override void stop()
    {
        base.stop();
    }

    public override bool checkRunSkill()
    {
        return this.status == DisasterSkill13Status.None;
    }

    public override void startRunSkill()
    {
        status = DisasterSkill13Status.Prepare;
        base.startRunSkill();
    }

    /// <summary>
    /// A drag in Prepare or Stay restarts targeting from the new position and resets the Stay
    /// count. A drag while aiming or firing cuts to ShootOver.
    /// </summary>
    public override void dragEnd()
    {
        if (status == DisasterSkill13Status.Prepare || status == DisasterSkill13Status.Stay)
        {
            status = DisasterSkill13Status.Prepare;
        }
        else if (status == DisasterSkill13Status.ShootPrepare || status == DisasterSkill13Status.Shoot)
        {
            status = DisasterSkill13Status.ShootOver;
        }
        base.dragEnd();
    }

    #region private methods
    private void createNode()
    {
        var node = DisasterBulletNode.CreateInstance();
        node.touchable = false;
        mainNode.worldNode.AddChild(node);
        node.scaleX = disasterNode.scaleX;
        node.xy = disasterNodeObject.shootP;
        // The direction is π when scaleX is positive and 0 otherwise, two opposite horizontal
        // directions.
        _nodes.Add(new DisasterSkill13BulletObject(node.scaleX > 0 ? Mathf.PI : 0, node));

        node = DisasterBulletNode.CreateInstance();
        node.touchable = false;
        mainNode.worldNode.AddChild(node);
        node.scaleX = disasterNode.scaleX;
        // The second bullet starts from shoot point 1 with the same direction.
        node.xy = disasterNodeObject.getShootP(1);
        _nodes.Add(new DisasterSkill13BulletObject(node.scaleX > 0 ? Mathf.PI : 0, node));
    }

    /// <summary>
    /// Returns true only when the shared counter has reached _checkContainsBoxDelay and the node
    /// lies outside _containsBox. The counter resets to 0 whenever the test runs.
    /// </summary>
    private bool updateContactWithSpace(GComponent node, float dt)
    {
        _currentCheckContainsBoxDelay += dt;
        if (_currentCheckContainsBoxDelay < _checkContainsBoxDelay)
        {
            return false;
        }
        _currentCheckContainsBoxDelay = 0;

        if (_containsBox.Contains(node.xy))
        {
            return false;
        }

        return true;
    }
    #endregion
}
