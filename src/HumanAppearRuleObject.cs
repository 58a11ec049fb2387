/*
 * Drives one spawn cycle for HumanAppearRule. After an initial delay it alternates between a
 * waiting phase (PrepareStay) and a spawning phase (Stay), each timed by values from its config
 * object. During Stay it calls rule.createHuman every interval, cycling through five fixed entry
 * points just outside mainNode, each with its own heading. Setting status reads the config and,
 * for Stay, the rule, so start must assign both before its first status assignment.
 */
using UnityEngine;
using FairyGUI;
using System.Collections.Generic;

public class HumanAppearObject
{
    public float radian;
    public Vector2 pos;

    public HumanAppearObject(float radian, Vector2 pos)
    {
        this.radian = radian;
        this.pos = pos;
    }
}

public class HumanAppearRuleObject
{
    public HumanAppearRule rule;
    float _currentDelay;
    float _delay;
    float _currentInterval;
    float _interval;
    HumanAppearConfigObject _appearConfigObject;
    Vector2 sp, tp;
    public bool deleteLater;

    List<HumanAppearObject> _appearObjects;
    int _appearIndex;

    HumanAppearRuleStatus _status;
    public HumanAppearRuleStatus status
    {
        get
        {
            return _status;
        }
        set
        {
            _status = value;
            // Every assignment, even to the current state, restarts the phase timer, and any
            // overshoot from the previous phase is dropped.
            _currentDelay = 0;
            if (_status == HumanAppearRuleStatus.Prepare)
            {
                _delay = _appearConfigObject.delay;
            }
            else if (_status == HumanAppearRuleStatus.PrepareStay)
            {
                _delay = _appearConfigObject.prepareTime;
            }
            else if (_status == HumanAppearRuleStatus.Stay)
            {
                _delay = _appearConfigObject.stayTime;
                _interval = _appearConfigObject.interval;
                // Starting the interval counter at its full value makes the first spawn happen on
                // the first Stay update.
                _currentInterval = _interval;
                rule.getStartAndTargetXY(out sp, out tp);
            }
        }
    }

    public void start(HumanAppearRule rule, HumanAppearConfigObject appearConfigObject)
    {
        this.rule = rule;
        _appearConfigObject = appearConfigObject;
        float outside = 50;
        GObject main = this.rule.mainNode;
        float minX = main.x - outside;
        float minY = main.y - outside;
        float maxX = main.x + main.actualWidth + outside;
        float maxY = main.y + main.actualHeight + outside;
        _appearObjects = new List<HumanAppearObject>();
        // Points sit on the left (minX) or right (maxX) edge of a box 50 units outside mainNode,
        // at fractions of its height. Headings are given in degrees, for example 340, and
        // converted to radians.
        _appearObjects.Add(new HumanAppearObject(FloatConvert.toRadian(60), new Vector2(minX, minY)));
        _appearObjects.Add(new HumanAppearObject(FloatConvert.toRadian(340), new Vector2(minX, minY + (maxY - minY) * 0.7f)));
        _appearObjects.Add(new HumanAppearObject(FloatConvert.toRadian(240), new Vector2(maxX, minY + (maxY - minY) * 0.6f)));
        _appearObjects.Add(new HumanAppearObject(FloatConvert.toRadian(340), new Vector2(minX, minY + (maxY - minY) * 0.4f)));
        _appearObjects.Add(new HumanAppearObject(FloatConvert.toRadian(200), new Vector2(maxX, minY + (maxY - minY) * 0.6f)));
        status = HumanAppearRuleStatus.Prepare;
    }

    public void update(float dt)
    {
        if (_status == HumanAppearRuleStatus.Prepare)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = HumanAppearRuleStatus.PrepareStay;
            }
        }
        else if (_status == HumanAppearRuleStatus.PrepareStay)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = HumanAppearRuleStatus.Stay;
            }
        }
        else if (_status == HumanAppearRuleStatus.Stay)
        {
            _currentInterval += dt;
            if (_currentInterval >= _interval)
            {
                _currentInterval = 0;
                // The index wraps over the five points, so the eighth spawn uses 7 % 5 = 2. Only
                // one spawn happens per tick, because the counter is zeroed rather than reduced.
                rule.createHuman(_appearConfigObject, _appearObjects[_appearIndex % _appearObjects.Count]);
                _appearIndex++;
            }
            // The phase timer is checked after spawning, so a spawn can still fire on the tick
            // that Stay ends.
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = HumanAppearRuleStatus.PrepareStay;
            }
        }
    }

    public void stop()
    {
        // After this, update must not reach a status change or a Stay spawn, since both read the
        // rule or config cleared here.
        rule = null;
        _appearConfigObject = null;
    }
}
