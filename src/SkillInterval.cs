using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One behaviour of a unit, created by class name through the unit's skill manager: initialize,
/// then startWithUnit, then update every frame until isDone or the unit goes; stop ends it. The
/// manager also hands it the world's touches (boxes in world coordinates), contact checks, taps and
/// drags of its unit.
/// </summary>
public class SkillInterval
{
    protected Unit unit;

    /// <summary>
    /// Null once the skill is stopped.
    /// </summary>
    protected UnitManager unitMgr
    {
        get { return unit == null ? null : unit.unitMgr; }
    }

    protected EducationUI.EducationNode mainNode
    {
        get { return unit.unitMgr.mainNode; }
    }

    protected EducationData mainData
    {
        get { return unit.unitMgr.mainData; }
    }

    public virtual void initialize(Dictionary<string, object> parameters)
    {
    }

    public virtual void startWithUnit(Unit unit)
    {
        this.unit = unit;
    }

    public virtual void update(float dt)
    {
    }

    public virtual void stop()
    {
        unit = null;
    }

    public virtual bool isDone()
    {
        return false;
    }

    /// <summary>
    /// The skill starts over with new parameters, as when a pooled unit is used again.
    /// </summary>
    public virtual void resetElapsed(Dictionary<string, object> parameters)
    {
    }

    public virtual void clickEnd(Rect box)
    {
    }

    public virtual void swipBegin(Rect box)
    {
    }

    public virtual void swipMove(Rect box)
    {
    }

    public virtual void swipEnd(Rect box)
    {
    }

    /// <summary>
    /// A hit on humans by a box; disaster is null for the space skill, bySkill tells a disaster's
    /// skill from its plain touch.
    /// </summary>
    public virtual void checkContactHumanByBox(Rect box, Disaster disaster, bool bySkill)
    {
    }

    public virtual void checkContactHumanByRay(Vector2 p, Vector2 direction, Disaster disaster, bool bySkill)
    {
    }

    public virtual void beginContactWithSpace(Contact contact)
    {
    }

    public virtual void endContactWithSpace(Contact contact)
    {
    }

    public virtual void beginContactWithBuoy(Contact contact)
    {
    }

    public virtual void endContactWithBuoy(Contact contact)
    {
    }

    public virtual void onClick()
    {
    }

    public virtual void onDoubleClick()
    {
    }

    public virtual void dragEnd()
    {
    }
}
