/*
 * Person unit. Its node class is picked by the current event id, and its position, gender and
 * "locus" settings come from config. A "HumanLocus" skill interval drives it. Like Coin, it is
 * reused rather than deleted. pause hides it, pushes it onto the unit manager's human stack and
 * lowers the active human count. resume reloads data, position and gender from new parameters and
 * restarts the interval with true as the third argument. Buoy and space contacts are forwarded to
 * skillManager.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;

public class Human : Unit
{
    public static int MaxStayCount = 300;
    public static int MaxProduceCount = 1000;

    public HumanData humanData { get; private set; }
    public HumanNodeObject nodeObject { get; private set; }
    public EducationUI.IHumanNode iHumanNode { get; private set; }

    public bool enable { get; private set; }
    public override Rect getContactBox
    {
        get { return nodeObject.contactBox; }
    }

    protected override void prepareCreate()
    {
        base.prepareCreate();

        humanData = (HumanData)_config["data"];
    }
    protected override void createNode()
    {
        base.createNode();
        // Only event ids 0 through 4 create a node. Each uses its own HumanNode class, all on the
        // same humanNode layer.
        if (mainData.currentEventData.id == 0)
        {
            node = EducationUI.HumanNode0.CreateInstance();
            mainNode.worldNode.humanNode.AddChild(node);
        }
        else if (mainData.currentEventData.id == 1)
        {
            node = EducationUI.HumanNode1.CreateInstance();
            mainNode.worldNode.humanNode.AddChild(node);
        }
        else if (mainData.currentEventData.id == 2)
        {
            node = EducationUI.HumanNode2.CreateInstance();
            mainNode.worldNode.humanNode.AddChild(node);
        }
        else if (mainData.currentEventData.id == 3)
        {
            node = EducationUI.HumanNode3.CreateInstance();
            mainNode.worldNode.humanNode.AddChild(node);
        }
        else if (mainData.currentEventData.id == 4)
        {
            node = EducationUI.HumanNode4.CreateInstance();
            mainNode.worldNode.humanNode.AddChild(node);
        }
        nodeExist = true;
        node.xy = ObjectConvert.toVector2(_config["pos"]);
        iHumanNode = (EducationUI.IHumanNode)node;
        // This subscription is undone in deleteNode and must stay paired with it.
        iHumanNode.positionChangedEvent += HumanNode_PositionChangedEvent;

        nodeObject = new HumanNodeObject();
        nodeObject.startWithUnit(this);
        // A missing "gender" key falls back to 0, which is Female.
        nodeObject.gender = DictionaryConvert.intValue(_config, "gender", 0);
    }
    protected override void createExtraParts()
    {
        base.createExtraParts();
        triggerSkillInterval("HumanLocus", "Locus", false, ObjectConvert.toDictionary(_config["locus"]), false);
        enable = true;
        // This is called once so the contact box is computed for the starting position.
        HumanNode_PositionChangedEvent();
    }

    protected override void deleteExtraParts()
    {
        base.deleteExtraParts();
    }
    protected override void deleteNode()
    {
        nodeObject.stop();
        nodeObject = null;
        iHumanNode.positionChangedEvent -= HumanNode_PositionChangedEvent;
        iHumanNode = null;
        node.parent.RemoveChild(node,true);
        node = null;
        base.deleteNode();
    }
    public override void update(float dt)
    {
        // Humans waiting in the stack skip the base update.
        if (!enable)
        {
            return;
        }

        base.update(dt);
    }
    public void pause()
    {
        enable = false;
        node.visible = false;
        unitMgr.humanStack.Push(this);

        // The active human count is decremented here. Nothing else in this class changes it,
        // including resume.
        unitMgr.activeHumanCount--;
    }
    public void resume(Dictionary<string, object> parameters)
    {
        enable = true;
        node.visible = true;
        // _config is replaced first because every line below reads from the new parameters.
        _config = parameters;
        humanData = (HumanData)_config["data"];
        node.xy = ObjectConvert.toVector2(_config["pos"]);
        nodeObject.gender = DictionaryConvert.intValue(_config, "gender", 0);
        triggerSkillInterval("HumanLocus", "Locus", true, ObjectConvert.toDictionary(_config["locus"]), false);
    }
    private void HumanNode_PositionChangedEvent()
    {
        _contactBoxDirty = true;
    }
  
    public virtual void beginContactWithBuoy(Contact contact)
    {
        skillManager.beginContactWithBuoy(contact);
    }
    public virtual void endContactWithBuoy(Contact contact)
    {
        skillManager.endContactWithBuoy(contact);
    }
    public virtual void beginContactWithSpace(Contact contact)
    {
        skillManager.beginContactWithSpace(contact);
    }
    public virtual void endContactWithSpace(Contact contact)
    {
        skillManager.endContactWithSpace(contact);
    }
}
