/*
 * Arrow space skill. A trigger stores the duration and passes through Prepare into Stay. Stay
 * spawns an arrow every configured interval until the duration ends or a stop notification
 * arrives, then passes through Over back to None. Clicks during Stay aim arrows at the click's
 * centre. When an arrow finishes moving, it explodes and its contact box is checked against
 * humans.
 */
using EducationUI;
using FairyGUI;
using UnityEngine;

public class SpaceSkill2 : SpaceSkill
{
    private float _currentDelay;

    private float _delay;

    private float _currentInterval;

    private float _interval;

    private int _createIndex;

    private SpaceSkill2Status _status;

    public SpaceSkill2Status status
    {
        get { return _status; }
        set
        {
            if (_status == value)
            {
                return;
            }

            // Prepare and Over fall straight through to Stay and None. So re-triggering mid-skill
            // re-enters Stay and restarts the duration with the new value.
            _status = value;
            _currentDelay = 0f;
            var space = ((Space) unit);
            if (_status == SpaceSkill2Status.Prepare)
            {
                status = SpaceSkill2Status.Stay;
            }
            else if (_status == SpaceSkill2Status.Stay)
            {
                _delay = _duration;
                _currentInterval = 0f;
                _interval = space.spaceConfig.skill.interval;
                // Each Stay starts unaimed, so arrows land on random grid cells until a click.
                _center = Vector2.zero;
            }
            else if (_status == SpaceSkill2Status.Over)
            {
                status = SpaceSkill2Status.None;
            }
        }
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);
        status = SpaceSkill2Status.None;
    }

    public override void update(float dt)
    {
        base.update(dt);

        if (_status == SpaceSkill2Status.Stay)
        {
            _currentInterval += dt;
            // E.g. interval 0.4 and duration 4 spawn about ten arrows before Over.
            if (_currentInterval >= _interval)
            {
                _currentInterval = 0f;
                createNode();
            }

            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = SpaceSkill2Status.Over;
            }
        }
    }

    public override void stop()
    {
        base.stop();
    }

    public override void clickEnd(Rect box)
    {
        if (_status == SpaceSkill2Status.Stay)
        {
            // Aims at the click box's centre; the base then opens the 3-second aiming window.
            _center = box.position + box.size * 0.5f;
        }

        base.clickEnd(box);
    }

    private void createNode()
    {
        var node = ArrowNode.CreateInstance();
        // Cycles the arrow variant through 0 to 4 across spawns; the counter is never reset.
        node.index = _createIndex % 5;
        mainNode.worldNode.AddChild(node);

        node.xy = getPostion();

        // The hit is checked only when the move ends, using the arrow's own contact box.
        node.playMove(() =>
        {
            node.playBoom();
            unitMgr.checkContactByBoxWithSpaceSkill(node.contactBox);
        });

        _createIndex++;
    }

    public override void triggerSpaceSkillEvent(float duration)
    {
        _duration = duration;
        status = SpaceSkill2Status.Prepare;
    }

    public override void stopSpaceSkillEvent()
    {
        // Only an active skill is stopped; None and Over stay as they are.
        if (_status != SpaceSkill2Status.Over && _status != SpaceSkill2Status.None)
        {
            status = SpaceSkill2Status.Over;
        }
    }
}
