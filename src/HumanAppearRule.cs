/*
 * Spawns groups of humans: HumanAppearRuleObject timers call createHuman, which picks a random
 * group size and offsets each member at a random distance and angle. Spawn strips are 100 units
 * thick instead of the base 50. Start and target strips are paired by fixed ids instead of two
 * separate draws. updateHuman advances every timer object each tick and drops those flagged for
 * deletion once they are in PrepareStay.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

public class HumanAppearRule : HumanRule
{
    protected override float space
    {
        get{return 100;}
    }

    ExtendList<HumanAppearRuleObject> _objs;
    HumanAppearConfig _appearConfig;

    public HumanAppearRule(Dictionary<string, object> parameters) : base(parameters)
    {
    }

    public override void start()
    {
        base.start();
        _objs = new ExtendList<HumanAppearRuleObject>();
    }

    public override void stop()
    {
        foreach(var obj in _objs.ToArray)
        {
            obj.stop();
        }
        base.stop();
    }

    protected override void updateHuman(float dt)
    {
        bool hasRemove = false;
        foreach (var obj in _objs.ToArray)
        {
            obj.update(dt);
            if (obj.deleteLater && obj.status == HumanAppearRuleStatus.PrepareStay)
            {
                hasRemove = true;
            }
        }
        if (hasRemove)
        {
            // Removal runs once after the loop, and only if some object matched. An object flagged
            // while in another state keeps running until it reaches PrepareStay.
            _objs.RemoveAll(x => x.deleteLater && x.status == HumanAppearRuleStatus.PrepareStay);
        }
    }

    public void createHuman(HumanAppearConfigObject obj, Vector2 sp, Vector2 tp)
    {
        int minCount = obj.minCount;
        int maxCount = obj.maxCount;
        // Group size is meant to fall in minCount..maxCount. If toCCRandomIndex(n) returns 0..n-1,
        // then with min 2 and max 4 it draws from 0..2 and adds 2.
        int count = IntConvert.toCCRandomIndex(maxCount - minCount + 1) + minCount;
        for (int i = 0; i < count; i++)
        {
            // The radius is minRadius plus a random share of the gap, scaled by mainNode.meter, in
            // a random direction. The same offset is added to both start and target, so each
            // member keeps its place in the group along the route.
            Vector2 add = (obj.minRadius + FloatConvert.toCCRandom01(obj.maxRadius - obj.minRadius)) * mainNode.meter * FloatConvert.toV2(FloatConvert.toCCRandom01(2 * Mathf.PI));
            var data = mainData.popHumanLocusData();
            data.type = HumanLocusDataType.Postion;
            data.prepare = false;
            data.pos = tp + add;
            data.speedRate = obj.speedRate;
            unitMgr.createHuman(sp + add, data, Gender.Male);
        }
    }

    public void createHuman(HumanAppearConfigObject obj, HumanAppearObject o)
    {
        int minCount = obj.minCount;
        int maxCount = obj.maxCount;
        int count = IntConvert.toCCRandomIndex(maxCount - minCount + 1) + minCount;
        for (int i = 0; i < count; i++)
        {
            Vector2 add = (obj.minRadius + FloatConvert.toCCRandom01(obj.maxRadius - obj.minRadius)) * mainNode.meter * FloatConvert.toV2(FloatConvert.toCCRandom01(2 * Mathf.PI));
            var data = mainData.popHumanLocusData();
            // Unlike the overload above, the locus data carries o.radian instead of a target
            // position, and members start around o.pos.
            data.type = HumanLocusDataType.Radian;
            data.prepare = false;
            data.speedRate = obj.speedRate;
            data.radian = o.radian;
            unitMgr.createHuman(o.pos + add, data, Gender.Male);
        }
    }

    protected override void onUpgradeHumanAppearLevelEvent()
    {
    }

    public override void getStartAndTargetXY(out Vector2 sp, out Vector2 tp)
    {
        int startId = IntConvert.toCCRandomIndex(4);
        int targetId = 0;

        // Top strip (0) pairs with right (3) and left (1) with bottom (2), in both directions, so
        // start and target are never the same box.
        if (startId == 0) targetId = 3;
        else if (startId == 1) targetId = 2;
        else if (startId == 2) targetId = 1;
        else if (startId == 3) targetId = 0;

        sp = getXY(startId);
        tp = getXY(targetId);
    }

}
