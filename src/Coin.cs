/*
 * Collectible coin unit. It reads its coin amount and position from the config dictionary, adds a
 * node to the world layer and starts the "CoinLocus" skill interval. A coin is not deleted when
 * collected. Instead, pause hides it and pushes it onto the unit manager's coin stack. resume
 * later reuses the same node with new parameters and restarts the interval with true as the third
 * argument. While disabled, update skips the base update entirely.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;

public class Coin:Unit
{
    public bool enable { get; private set; }
    public int coinCount { get; private set; }
    protected override void prepareCreate()
    {
        base.prepareCreate();
        coinCount = DictionaryConvert.intValue(_config, "coin", 0);
    }
    protected override void createNode()
    {
        base.createNode();
        node = EducationUI.CoinNode.CreateInstance();
        mainNode.worldNode.AddChild(node);
        nodeExist = true;
        node.xy = ObjectConvert.toVector2(_config["pos"]);
        // The contact area is 80% of the node, so a 50x50 node gives a 40x40 contact size.
        contactSize = node.size * 0.8f;
    }
    protected override void createExtraParts()
    {
        base.createExtraParts();
        triggerSkillInterval("CoinLocus", "Locus", false, null, false);
        enable = true;
        positionChangedEvent();
    }
    protected override void deleteExtraParts()
    {
        base.deleteExtraParts();
    }
    protected override void deleteNode()
    {
        node.parent.RemoveChild(node);
        node = null;
        base.deleteNode();
    }
    public override void update(float dt)
    {
        // Paused coins sitting in the stack get no base update at all.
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
        // The stack keeps this instance and its node, so resume can only work on a coin that was
        // paused and not deleted.
        unitMgr.coinStack.Push(this);
    }
    public void resume(Dictionary<string,object> parameters)
    {
        _config = parameters;
        // Both position and amount are read again from the new parameters, so a reused coin keeps
        // nothing from its last placement.
        node.xy = ObjectConvert.toVector2(_config["pos"]);
        coinCount = DictionaryConvert.intValue(_config, "coin", 0);
        enable = true;
        node.visible = true;
        triggerSkillInterval("CoinLocus", "Locus", true, null, false);
        positionChangedEvent();
    }
    private void positionChangedEvent()
    {
        // This only marks the contact box for recomputation. It is called after each placement, in
        // createExtraParts and resume.
        _contactBoxDirty = true;
    }
}
