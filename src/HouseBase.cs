using UnityEngine;
using FairyGUI;

/// <summary>
/// Base for house skills; it caches the House unit, its data and its node once at start.
/// </summary>
public class HouseBase : SkillInterval
{
    protected House house { get; private set; }

    protected HouseData houseData { get; private set; }

    protected HouseNodeObject houseNodeObject { get; private set; }

    protected EducationUI.HouseNode houseNode { get; private set; }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);

        // The cast fails unless this skill is attached to a House unit.
        house = (House)this.unit;
        houseData = house.houseData;
        houseNodeObject = house.nodeObject;
        houseNode = (EducationUI.HouseNode)this.unit.node;
    }

    public override bool isDone()
    {
        return false;
    }
}
