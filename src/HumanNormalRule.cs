/*
 * Spawns humans at a steady rate, each going from a random edge strip to a different one at speed
 * rate 1.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

public class HumanNormalRule : HumanRule
{
    float _currentDelay;
    float _delay;
    int _count;

    public HumanNormalRule(Dictionary<string, object> parameters) : base(parameters)
    {}

    protected override void updateHuman(float dt)
    {
        _currentDelay += dt;
        if (_currentDelay < _delay)
        {
            return;
        }
        // The timer is zeroed rather than reduced, so at most one batch spawns per tick.
        _currentDelay = 0;

        for (int i = 0; i < _count; i++)
        {
            Vector2 sp, tp;
            getStartAndTargetXY(out sp, out tp);
            var data = mainData.popHumanLocusData();
            data.type = HumanLocusDataType.Postion;
            data.prepare = false;
            data.pos = tp;
            data.speedRate = 1;
            unitMgr.createHuman(sp, data, Gender.Male);
        }
    }

    protected override void onUpgradeHumanSpeedEvent()
    {
        _delay = 0.5f;
        // The rate follows humanData.speed: every 0.5 s it spawns ceil(speed) humans, so a speed
        // of 2.3 gives 3 per half second.
        _count = Mathf.CeilToInt(mainData.humanData.speed);
    }
}
