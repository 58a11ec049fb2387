/*
 * Patrols the disaster between the minY and maxY edges of its move box for skillDelay seconds,
 * stepping back and forth through a list of waypoints. Two state machines run side by side: status
 * drives movement and targeting, while animeStatus plays the prepare, hold and hold-over
 * animations on timers of its own. Entering Prepare from None registers the skill and starts the
 * prepare animation. Over starts the hold-over animation and returns status to None at once;
 * animeStatus reaches None when that animation ends.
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
public class DisasterSkill14Object
{
    public int type;
    public Vector2 vector;
}
public class DisasterSkill14 : DisasterSkill
{
    private float _currentAnimeDelay;
    private float _animeDelay;
    private float _currentInterval;
    private float _interval;
    private float _currentTime;
    private float _time;
    private Vector2 _sp;
    private Vector2 _tp;
    private int _diffIndex;
    private int _currIndex;
    private int _currentCount;
    private int _count;
    private float _distance;
    private DisasterSkill14Status _status;
    /// <summary>
    /// The animation phase, advanced in update separately from status; it can still be in Over
    /// after status is back to None.
    /// </summary>
    private DisasterSkill14AnimeStatus _animeStatus;
    private ExtendList<DisasterSkill14Object> _points;
    private ExtendList<DisasterSkill14Object> _points1;
    private ExtendList<DisasterSkill14Object> _points2;
    private ExtendList<DisasterSkill14Object> _currentPoints;

    private DisasterSkill14Status status
    {
        get
        {
            return _status;
        }
        set
        {
            var oldValue = _status;
            _status = value;
            if (_status == DisasterSkill14Status.None)
            {
                _currentInterval = 0;
                _interval = disasterData.skillConfig.holdInterval;
                // A hold-over animation still playing goes on; animeStatus plays hold after it.
                if (_animeStatus != DisasterSkill14AnimeStatus.Over) disasterNodeObject.playHoldAni();
                this.stopMoveRate();
            }
            else if (_status == DisasterSkill14Status.Prepare)
            {
                // Run setup happens only from None, so dragEnd's re-entry keeps the elapsed time
                // and the animation that is playing.
                if (oldValue == DisasterSkill14Status.None)
                {
                    _currentTime = 0;
                    _time = skillDelay;
                    startMoveRate();
                    animeStatus = DisasterSkill14AnimeStatus.Prepare;
                    disaster.ignoreContactSpace = true;
                    disaster.ignoreHomingFollow = true;

                    _currentInterval = 0;
                    _interval = disasterData.skillConfig.interval;
                }

                _currentCount = 0;
                // The Stay count would need int.MaxValue legs to end the run, so _time is what
                // ends it.
                _count = int.MaxValue;

                float minD = float.MaxValue;
                _sp = unit.node.xy;

                DisasterSkill14Object minP = null;
                // Picks the closest type-1 point over both lists; type-2 points are reached only
                // by stepping.
                foreach (DisasterSkill14Object p in _points.ToArray)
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

                _currentPoints = _points1.Contains(minP) ? _points1 : _points2;
                _currIndex = _currentPoints.IndexOf(minP);
                // Count is 5, so 5/2 = 2: a start at index 4 steps -1, and one at 0 or 2 steps +1.
                _diffIndex = _currIndex > (_currentPoints.Count / 2) ? -1 : 1;

                _distance = Vector2.Distance(_sp, _tp);
                disaster.updateVelocity(Vector2Convert.radian(_sp, _tp));
            }
            else if (_status == DisasterSkill14Status.Stay)
            {
                // Each arrival advances one waypoint with no pause. At index 4, stepping +1 gives
                // 5, which flips the step to -1 and lands on 3.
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

                DisasterSkill14Object p = _currentPoints[_currIndex];

                _tp = p.vector;
                _sp = unit.node.xy;
                _distance = Vector2.Distance(_sp, _tp);
                disaster.updateVelocity(Vector2Convert.radian(_sp, _tp));

                _currentCount++;
                if (_currentCount >= _count)
                {
                    status = DisasterSkill14Status.Over;
                }
            }
            else if (_status == DisasterSkill14Status.Over)
            {
                // Over lasts only this call: it starts the hold-over animation, clears the ignore
                // flags and sets None.
                animeStatus = DisasterSkill14AnimeStatus.Over;
                disaster.ignoreContactSpace = false;
                disaster.ignoreHomingFollow = false;
                status = DisasterSkill14Status.None;
            }
        }
    }

    private DisasterSkill14AnimeStatus animeStatus
    {
        get
        {
            return _animeStatus;
        }
        set
        {
            _animeStatus = value;
            _currentAnimeDelay = 0;
            if (_animeStatus == DisasterSkill14AnimeStatus.None)
            {
                disasterNodeObject.playHoldAni();
            }
            else if (_animeStatus == DisasterSkill14AnimeStatus.Prepare)
            {
                // Registration follows the animation: the skill is registered on entering its
                // Prepare and removed on entering its Over.
                disaster.registerSkill(false);
                // The prepare animation's length decides when the hold loop starts.
                _animeDelay = disasterNodeObject.playHoldPrepareAni();
            }
            else if (_animeStatus == DisasterSkill14AnimeStatus.Stay)
            {
                disasterNodeObject.playHoldAni();
            }
            else if (_animeStatus == DisasterSkill14AnimeStatus.Over)
            {
                _animeDelay = disasterNodeObject.playHoldOverAni();
                disaster.removeRegisterSkill(false);
            }
        }
    }

    public override void initialize(Dictionary<string, object> parameters)
    {
        base.initialize(parameters);
        _points = new ExtendList<DisasterSkill14Object>();
        _points1 = new ExtendList<DisasterSkill14Object>();
        _points2 = new ExtendList<DisasterSkill14Object>();
        _currentPoints = new ExtendList<DisasterSkill14Object>();
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);
        
        // With count 2 and d 0.5, _points1 has type-1 stops on the minY edge at 0, 0.5 and 1 of
        // the width. These are interleaved with type-2 points on the maxY edge at 0.25 and 0.75,
        // five in all. _points2 swaps the two edges.
        int count = 2;

        float d = 1f / count;

        float minX = disaster.moveBox.minX;
        float minY = disaster.moveBox.minY;
        float maxX = disaster.moveBox.maxX;
        float maxY = disaster.moveBox.maxY;

        for (int i = 0; i <= count; i++)
        {
            DisasterSkill14Object p = new DisasterSkill14Object();
            p.type = 1;
            p.vector = new Vector2(minX + (maxX - minX) * i * d, minY);
            _points1.Add(p);

            if (i != count)
            {
                DisasterSkill14Object p1 = new DisasterSkill14Object();
                p1.type = 2;
                p1.vector = new Vector2(minX + (maxX - minX) * (i + 0.5f) * d, maxY);
                _points1.Add(p1);
            }
        }

        for (int i = 0; i <= count; i++)
        {
            DisasterSkill14Object p = new DisasterSkill14Object();
            p.type = 1;
            p.vector = new Vector2(minX + (maxX - minX) * i * d, maxY);
            _points2.Add(p);

            if (i != count)
            {
                DisasterSkill14Object p1 = new DisasterSkill14Object();
                p1.type = 2;
                p1.vector = new Vector2(minX + (maxX - minX) * (i + 0.5f) * d, minY);
                _points2.Add(p1);
            }
        }

        // _points keeps all ten points for the nearest-point search, while the side lists keep the
        // back-and-forth order.
        _points.AddRange(_points1.list);
        _points.AddRange(_points2.list);

        status = DisasterSkill14Status.None;
    }

    public override void update(float dt)
    {
        base.update(dt);

        if (_status == DisasterSkill14Status.Prepare || _status == DisasterSkill14Status.Stay)
        {
            if (disaster.dragging == false)
            {
                // Arrival is measured as the distance moved from the leg start.
                if (Vector2.Distance(unit.node.xy, _sp) >= _distance)
                {
                    status = DisasterSkill14Status.Stay;
                }
            }
        }

        // The run clock counts in every status but None, so the whole patrol lasts skillDelay
        // seconds.
        if (_status != DisasterSkill14Status.None)
        {
            _currentTime += dt;
            if (_currentTime >= _time)
            {
                status = DisasterSkill14Status.Over;
            }
        }

        // Stay and None are not timed; only the prepare and hold-over animations end on their
        // lengths.
        if (_animeStatus == DisasterSkill14AnimeStatus.Prepare)
        {
            _currentAnimeDelay += dt;
            if (_currentAnimeDelay >= _animeDelay)
            {
                animeStatus = DisasterSkill14AnimeStatus.Stay;
            }
        }
        else if (_animeStatus == DisasterSkill14AnimeStatus.Over)
        {
            _currentAnimeDelay += dt;
            if (_currentAnimeDelay >= _animeDelay)
            {
                animeStatus = DisasterSkill14AnimeStatus.None;
            }
        }
    }

    public override void stop()
    {
        base.stop();
    }

    public override bool checkRunSkill()
    {
        return this.status == DisasterSkill14Status.None;
    }

    public override void startRunSkill()
    {
        status = DisasterSkill14Status.Prepare;
        base.startRunSkill();
    }

    public override void dragEnd()
    {
        // After a drag, targeting restarts from the stop nearest to the dropped position.
        if (status == DisasterSkill14Status.Prepare || status == DisasterSkill14Status.Stay)
        {
            status = DisasterSkill14Status.Prepare;
        }
        base.dragEnd();
    }
}
