/*
 * Base for human behaviours: on start it casts its unit to Human and caches that human's data,
 * node object and node for subclasses, and it never finishes on its own.
 */
using UnityEngine;
using FairyGUI;
using DefaultNamespace;
using GameSDK;

public class HumanBase : SkillInterval
{
    protected Human human { get; private set; }

    protected HumanData humanData { get; private set; }

    protected HumanNodeObject humanNodeObject { get; private set; }

    protected GComponent humanNode { get; private set; }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);

        human = (Human) this.unit;
        humanData = human.humanData;
        humanNodeObject = human.nodeObject;
        humanNode = this.unit.node;
    }

    public override void stop()
    {
        base.stop();
    }

    public override bool isDone()
    {
        return false;
    }
}
