/*
 * Building unit that wraps a node supplied in the config under "node" instead of creating one. A
 * HouseNodeObject provides its contact box. It starts the "HouseLocus" and "HouseProduce" skill
 * intervals. deleteNode only drops the reference, without detaching the node from its parent.
 */
using UnityEngine;
using FairyGUI;

public class House : Unit
{
    public HouseData houseData { get; private set; }
    public HouseNodeObject nodeObject { get; private set; }

    public override Rect getContactBox
    {
        get { return nodeObject.contactBox; }
    }

    public override Vector2 center
    {
        // The center is the top-left position plus half the size, so xy (100,50) with size (40,20)
        // gives (120,60).
        get { return node.xy + node.size * 0.5f; }
    }

    protected override void prepareCreate()
    {
        base.prepareCreate();
        houseData = (HouseData)_config["data"];
    }
    protected override void createNode()
    {
        base.createNode();
        node = (GComponent)_config["node"];

        nodeObject = new HouseNodeObject();
        nodeObject.startWithUnit(this);
    }
    protected override void createExtraParts()
    {
        base.createExtraParts();
        triggerSkillInterval("HouseLocus", "Locus", false, null, false);
        triggerSkillInterval("HouseProduce", "Display", false, null, false);
        // House subscribes to no position event, so the contact box is marked dirty directly once
        // here.
        _contactBoxDirty = true;
    }
    protected override void deleteExtraParts()
    {
        base.deleteExtraParts();
    }
    protected override void deleteNode()
    {
        nodeObject.stop();
        nodeObject = null;
        node = null;
        base.deleteNode();
    }
}
