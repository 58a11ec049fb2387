using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of a disaster's own skill (DisasterSkill + the skill config id). It caches the Disaster,
/// its data and nodes at start. The skill runs by itself each skill interval (the disaster's skill
/// value, scaled by the area's and the disaster's STI factors, which the skill ad cuts to almost
/// nothing), or at once when the disaster is tapped; either way only while checkRunSkill says the
/// skill is idle.
/// </summary>
public class DisasterSkill : SkillInterval
{
    private float _currentSkillInterval;

    protected Disaster disaster { get; private set; }

    protected DisasterData disasterData { get; private set; }

    protected EducationUI.DisasterNode disasterNode { get; private set; }

    protected DisasterNodeObject disasterNodeObject { get; private set; }

    /// <summary>
    /// How long one run of the skill lasts.
    /// </summary>
    protected float skillDelay
    {
        get { return disasterData.skillConfig.duration; }
    }

    private float skillInterval
    {
        get { return disasterData.skillTriggerInterval * mainData.disasterSTIMulObj.result * disasterData.stiMulObj.result; }
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);

        // The cast fails unless this skill is attached to a Disaster unit.
        disaster = (Disaster)this.unit;
        disasterData = disaster.disasterData;
        disasterNode = (EducationUI.DisasterNode)disaster.node;
        disasterNodeObject = disaster.nodeObject;
        _currentSkillInterval = 0f;
    }

    /// <summary>
    /// The interval only counts while the skill is idle.
    /// </summary>
    public override void update(float dt)
    {
        base.update(dt);

        if (!checkRunSkill())
        {
            return;
        }

        _currentSkillInterval += dt;
        if (_currentSkillInterval >= skillInterval)
        {
            startRunSkill();
        }
    }

    public override bool isDone()
    {
        return false;
    }

    public override void onClick()
    {
        base.onClick();
        if (checkRunSkill())
        {
            startRunSkill();
        }
    }

    public virtual bool checkRunSkill()
    {
        return false;
    }

    /// <summary>
    /// Subclasses set their first phase, then call this: the interval starts over and the use is
    /// counted.
    /// </summary>
    public virtual void startRunSkill()
    {
        _currentSkillInterval = 0f;
        mainData.statUseDisasterSkill(disasterData.id);
    }

    /// <summary>
    /// While the skill moves the disaster it goes at its speed times the skill's move rate.
    /// </summary>
    protected void startMoveRate()
    {
        disaster.skillMoveSpeed = disasterData.speed * disasterData.skillConfig.moveRate;
    }

    protected void stopMoveRate()
    {
        disaster.skillMoveSpeed = disasterData.speed;
    }
}
