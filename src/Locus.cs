/*
 * Interval skill that never finishes; its start and update only defer to the base.
 */
using UnityEngine;

public class Locus : SkillInterval
{
    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);
    }

    public override void update(float dt)
    {
        base.update(dt);
    }

    public override bool isDone()
    {
        return false;
    }
}
