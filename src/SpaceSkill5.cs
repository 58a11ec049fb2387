/*
 * Drives a timed skill through None, Prepare, Stay, Over and back to None, stepped by update.
 * triggerSpaceSkillEvent stores the duration and enters Prepare, which shows the ufo node (started
 * with false, where SpaceSkill4 passes true) and waits for its move. Stay spawns a LaserNode each
 * configured interval until the duration runs out, and Over waits for the exit move before the ufo
 * is hidden. Every phase change goes through the status setter, which zeroes _currentDelay and
 * sets that phase's _delay.
 */
using EducationUI;
using FairyGUI;
using UnityEngine;

public class SpaceSkill5 : SpaceSkill
{
    private float _currentDelay;
    private float _delay;

    private float _currentInterval;
    private float _interval;

    private SpaceSkill5Status _status;

    public SpaceSkill5Status status
    {
        get
        {
            return _status;
        }
        set
        {
            // An equal value returns early, leaving timers and animations untouched.
            if(_status == value)
            {
                return;
            }
            _status = value;

            _currentDelay = 0.0f;

            Space space = unit as Space;
            if (_status == SpaceSkill5Status.Prepare)
            {
                if (!mainNode.ufoNode.visible)
                {
                    mainNode.ufoNode.visible = true;
                    mainNode.ufoNode.start(false);
                }
                _delay = mainNode.ufoNode.playMove();
            }
            else if(_status == SpaceSkill5Status.Stay)
            {
                mainNode.ufoNode.playStaty();

                _delay = _duration;

                _currentInterval = 0;
                // The interval is read again from the Space unit's skill config on each entry to
                // Stay.
                _interval = space.spaceConfig.skill.interval;

                _center = Vector2.zero;
            }
            else if(_status == SpaceSkill5Status.Over)
            {
                _delay = mainNode.ufoNode.playMoveEnd();
            }
            else if(_status == SpaceSkill5Status.None)
            {
                mainNode.ufoNode.visible = false;
            }
        }
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);

        status = SpaceSkill5Status.None;
    }

    public override void update(float dt)
    {
        base.update(dt);

        if(_status == SpaceSkill5Status.Stay)
        {
            _currentInterval += dt;
            // Reset to zero, not decremented: at most one laser spawns per update, and any time
            // past the interval is lost.
            if (_currentInterval >= _interval)
            {
                _currentInterval = 0.0f;
                createNode();
            }

            _currentDelay += dt;
            // Stay ends once _currentDelay reaches the triggered duration; a duration of zero or
            // less ends it on the first update, after at most one spawn.
            if (_currentDelay >= _delay)
            {
                status = SpaceSkill5Status.Over;
            }
        }
        else if(_status == SpaceSkill5Status.Prepare)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = SpaceSkill5Status.Stay;
            }
        }
        else if(_status == SpaceSkill5Status.Over)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = SpaceSkill5Status.None;
            }
        }
    }

    public override void stop()
    {
        base.stop();
    }

    public override void clickEnd(Rect box)
    {
        if (_status == SpaceSkill5Status.Stay)
        {
            // A box at (10, 20) sized (4, 6) gives a centre of (12, 23); clicks outside Stay pass
            // on without changing _center.
            _center = box.position + box.size * 0.5f;
        }

        base.clickEnd(box);
    }

    private void createNode()
    {
        LaserNode node = LaserNode.CreateInstance();
        mainNode.worldNode.AddChild(node);

        node.xy = getPostion();

        node.playMove(delegate ()
        {
            node.playBoom();

            unitMgr.checkContactByBoxWithSpaceSkill(node.contactBox);
        });
    }

    public override void triggerSpaceSkillEvent(float duration)
    {
        _duration = duration;
        status = SpaceSkill5Status.Prepare;
    }

    public override void stopSpaceSkillEvent()
    {
        // Only Prepare and Stay are cut short; an exit move already under way is not restarted.
        if(_status != SpaceSkill5Status.Over && _status != SpaceSkill5Status.None)
        {
            status = SpaceSkill5Status.Over;
        }
    }
}
