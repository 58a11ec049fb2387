/*
 * Base for human spawning rules. On startGame it builds four spawn strips around mainNode, runs
 * both upgrade hooks once, and subscribes the speed hook to mainData. progressUpdate then forwards
 * each tick to updateHuman.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

public class HumanRule : Rule
{
    protected Dictionary<int, Vector4> _boxs;
    protected virtual float space
    {
        get{return 50;}
    }

    public HumanRule(Dictionary<string, object> parameters) : base(parameters)
    {}

    public override void startGame()
    {
        base.startGame();
     
        float minX = mainNode.x - space;
        float minY = mainNode.y - space;
        float maxX = mainNode.x + mainNode.actualWidth + space;
        float maxY = mainNode.y + mainNode.actualHeight + space;

        _boxs = new Dictionary<int, Vector4>();
        // Boxes are (x, y, width, height): 0 is the top strip, 1 left, 2 bottom and 3 right, each
        // space units thick outside mainNode.
        _boxs[0] = new Vector4(minX, minY, maxX - minX, space);
        _boxs[1] = new Vector4(minX, minY, space, maxY - minY);
        _boxs[2] = new Vector4(minX, mainNode.y + mainNode.actualHeight, maxX - minX, space);
        _boxs[3] = new Vector4(mainNode.x + mainNode.actualWidth, minY, space, maxY - minY); 

        onUpgradeHumanSpeedEvent();
        onUpgradeHumanAppearLevelEvent();
        // Only the speed hook is subscribed, and stopGame removes it; the appear-level hook runs
        // just this once.
        mainData.upgradeHumanSpeedEvent += onUpgradeHumanSpeedEvent;
    }

    public override void progressUpdate(float dt)
    {
        base.progressUpdate(dt);
        updateHuman(dt);
    }

    public override void stopGame()
    {
        mainData.upgradeHumanSpeedEvent -= onUpgradeHumanSpeedEvent;
        base.stopGame();
    }

    protected virtual void updateHuman(float dt)
    {}

    public virtual void getStartAndTargetXY(out Vector2 sp, out Vector2 tp)
    {
        int startId = IntConvert.toCCRandomIndex(4);
        int targetId = IntConvert.toCCRandomIndex(3);
        // Skipping over startId keeps the target in a different strip. If the draws are 0..3 and
        // 0..2, start 1 with draw 1 gives target 2, while draw 0 stays 0.
        if (targetId >= startId) targetId++;

        sp = getXY(startId);
        tp = getXY(targetId);
    }


    protected Vector2 getXY(int id)
    {
        Vector4 bb = _boxs[id];
        float x = bb.x + FloatConvert.toCCRandom01(bb.z);
        float y = bb.y + FloatConvert.toCCRandom01(bb.w);
        return new Vector2(x, y);
    }

    protected virtual void onUpgradeHumanSpeedEvent(){}

    protected virtual void onUpgradeHumanAppearLevelEvent(){}
}
