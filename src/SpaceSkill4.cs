/*
 * Runs a timed skill as a cycle of four states, None, Prepare, Stay, Over and back to None,
 * stepped forward by update. triggerSpaceSkillEvent stores the duration and enters Prepare, where
 * the ufo node moves in. Stay lasts that duration and spawns one JiGuangNode each configured
 * interval. Over plays the exit move before the ufo is hidden. All per-state setup happens in the
 * status setter, which zeroes the shared _currentDelay so each phase times itself from zero
 * against the _delay it sets.
 */
using EducationUI;
using FairyGUI;
using UnityEngine;

//激光
public class SpaceSkill4 : SpaceSkill
{
    private float _currentDelay;
    private float _delay;

    private float _currentInterval;
    private float _interval;

    private SpaceSkill4Status _status;

    public SpaceSkill4Status status
    {
        get
        {
            return _status;
        }
        set
        {
            // Setting the same status again does nothing, so a repeated trigger during Prepare
            // neither restarts the move nor resets its timer.
            if(_status == value)
            {
                return;
            }
            _status = value;

            _currentDelay = 0.0f;

            Space space = unit as Space;
            if (_status == SpaceSkill4Status.Prepare)
            {
                if (!mainNode.ufoNode.visible)
                {
                    mainNode.ufoNode.visible = true;
                    mainNode.ufoNode.start(true);
                }
                // The value returned by playMove becomes how long Prepare waits before switching
                // to Stay.
                _delay = mainNode.ufoNode.playMove();
            }
            else if(_status == SpaceSkill4Status.Stay)
            {
                mainNode.ufoNode.playStaty();

                _delay = _duration;

                _currentInterval = 0;
                _interval = space.spaceConfig.skill.interval;

                // _center is cleared on each entry to Stay, and clickEnd sets it only while in
                // Stay.
                _center = Vector2.zero;
            }
            else if(_status == SpaceSkill4Status.Over)
            {
                _delay = mainNode.ufoNode.playMoveEnd();
            }
            else if(_status == SpaceSkill4Status.None)
            {
                mainNode.ufoNode.visible = false;
            }
        }
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);

        status = SpaceSkill4Status.None;
    }

    public override void update(float dt)
    {
        base.update(dt);

        if(_status == SpaceSkill4Status.Stay)
        {
            _currentInterval += dt;
            // The counter is reset to zero rather than reduced, so at most one node spawns per
            // update. With interval 0.5 and steps of 0.2, a node spawns on the third step and the
            // 0.1 overshoot is dropped.
            if (_currentInterval >= _interval)
            {
                _currentInterval = 0.0f;
                createNode();
            }

            // Spawning is checked before the end of Stay, so a node can still appear on the update
            // that switches to Over.
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = SpaceSkill4Status.Over;
            }
        }
        else if(_status == SpaceSkill4Status.Prepare)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = SpaceSkill4Status.Stay;
            }
        }
        else if(_status == SpaceSkill4Status.Over)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = SpaceSkill4Status.None;
            }
        }
    }

    public override void stop()
    {
        base.stop();
    }

    public override void clickEnd(Rect box)
    {
        if (_status == SpaceSkill4Status.Stay)
        {
            _center = box.position + box.size * 0.5f;
        }

        base.clickEnd(box);
    }

    private void createNode()
    {
        JiGuangNode node = JiGuangNode.CreateInstance();
        mainNode.worldNode.AddChild(node);

        node.xy = getPostion();

        // The hit check runs only when the node's move finishes, against its contactBox at that
        // moment.
        node.playMove(delegate ()
        {
            node.playBoom();

            unitMgr.checkContactByBoxWithSpaceSkill(node.contactBox);
        });
    }

    public override void triggerSpaceSkillEvent(float duration)
    {
        _duration = duration;
        status = SpaceSkill4Status.Prepare;
    }

    /// <summary>
    /// Stopping during Prepare or Stay jumps straight to the exit move; a stop during Over or None
    /// changes nothing.
    /// </summary>
    public override void stopSpaceSkillEvent()
    {
        if(_status != SpaceSkill4Status.Over && _status != SpaceSkill4Status.None)
        {
            status = SpaceSkill4Status.Over;
        }
    }
}
