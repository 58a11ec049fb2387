/*
 * Big-bomb space skill. A trigger stores the duration and passes through Prepare into Stay. Stay
 * spawns a bomb every configured interval until the duration ends or a stop notification arrives,
 * then passes through Over back to None. Clicks during Stay aim bombs at the click's centre, and
 * each bomb's animation event checks its box against humans through the unit manager.
 */
using EducationUI;
using UnityEngine;
using FairyGUI;
using UnityEngine.SocialPlatforms.Impl;

public class SpaceSkill3 : SpaceSkill
{
    private float _currentDelay;

    private float _delay;

    private float _currentInterval;

    private float _interval;

    private SpaceSkill3Status _status;

    public SpaceSkill3Status status
    {
        get { return _status; }
        set
        {
            if (_status == value)
            {
                return;
            }

            // Prepare and Over fall straight through to Stay and None. So re-triggering during
            // Stay goes Prepare, then Stay again, resetting the duration to the new value.
            _status = value;
            _currentDelay = 0f;
            var space = ((Space) unit);
            if (_status == SpaceSkill3Status.Prepare)
            {
                status = SpaceSkill3Status.Stay;
            }
            else if (_status == SpaceSkill3Status.Stay)
            {
                _delay = _duration;
                _currentInterval = 0f;
                _interval = space.spaceConfig.skill.interval;
                // Each Stay starts unaimed, so bombs land on random grid cells until a click.
                _center = Vector2.zero;
            }
            else if (_status == SpaceSkill3Status.Over)
            {
                status = SpaceSkill3Status.None;
            }
        }
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);
        status = SpaceSkill3Status.None;
    }

    public override void update(float dt)
    {
        base.update(dt);

        if (_status == SpaceSkill3Status.Stay)
        {
            _currentInterval += dt;
            Debug.Log("_interval " + _interval);

            // E.g. interval 1 and duration 5 drop about five bombs before Over.
            if (_currentInterval >= _interval)
            {
                _currentInterval = 0f;
                createNode();
            }

            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = SpaceSkill3Status.Over;
            }
        }
    }

    public override void stop()
    {
        base.stop();
    }

    public override void clickEnd(Rect box)
    {
        if (_status == SpaceSkill3Status.Stay)
        {
            // Aims at the click box's centre; the base then opens the 3-second aiming window.
            _center = box.position + box.size * 0.5f;
        }

        base.clickEnd(box);
    }

    private void createNode()
    {
        var node = BigBombNode.CreateInstance();
        mainNode.worldNode.AddChild(node);

        node.customAniEvent += checkContactByBoxWithSpaceSkill;
        node.xy = getPostion();

        node.playMove();
    }

    private void checkContactByBoxWithSpaceSkill(Rect box)
    {
        // Bomb events that arrive while unitMgr is null are dropped.
        if (unitMgr != null)
        {
            unitMgr.checkContactByBoxWithSpaceSkill(box);
        }
    }

    public override void triggerSpaceSkillEvent(float duration)
    {
        _duration = duration;
        status = SpaceSkill3Status.Prepare;
    }

    public override void stopSpaceSkillEvent()
    {
        // Only an active skill is stopped; None and Over stay as they are.
        if (_status != SpaceSkill3Status.Over && _status != SpaceSkill3Status.None)
        {
            status = SpaceSkill3Status.Over;
        }
    }
}
