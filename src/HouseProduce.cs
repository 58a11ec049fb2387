/*
 * Spawns humans from a house. Each frame an unlocked house runs three spawn paths: an automatic
 * production timer, a 0.2-second self-tap loop while the human explosion is on, and an extra loop
 * while the tap-house ad bonus is active. Player clicks on the house spawn humans at most once per
 * tap delay. A click also pauses automatic production for two seconds and ad spawns for one
 * second, and resets the early-level tap tip. The production interval is recomputed from shared
 * main data on every automatic tick and on the notifications subscribed in startWithUnit, which
 * stop releases.
 */
using FairyGUI;
using UnityEngine;
using System;
using System.Collections.Generic;
using DefaultNamespace;
using DefaultNamespace.GameBase;
using EducationUI;
using GameBase;
using GameSDK;

public class HouseProduce : HouseBase
{
    /// <summary>
    /// Seconds between automatic spawns, set only by refreshInterval; _currentInterval accumulates
    /// frame time toward it.
    /// </summary>
    private float _interval;

    private float _currentInterval;

    /// <summary>
    /// Time since the last tap spawn, from either the explosion loop or a click; compared with
    /// _tapDelay (0.2 s) to limit tap spawns.
    /// </summary>
    private float _currentTapDelay;

    private float _tapDelay;

    /// <summary>
    /// Ad-bonus spawn timer and its period, which is read once from the tap-house config in
    /// startWithUnit.
    /// </summary>
    private float _currentAdTapHouseInterval;

    private float _adTapHouseInterval;

    /// <summary>
    /// Set to 1 s by a click on the house and counted down each frame; while it is positive,
    /// ad-bonus spawns wait.
    /// </summary>
    private float _ignoreAdTapHouseDelay;

    /// <summary>
    /// Set to 2 s by a click (outside the explosion) and counted down each frame; while it is
    /// positive, automatic production and its timer are frozen.
    /// </summary>
    private float _ignoreAutoDelay;

    private Vector2 _producePosition;

    /// <summary>
    /// Running spawn counter that is never reset; its parity picks the gender for mixed houses.
    /// </summary>
    private int _createIndex;

    /// <summary>
    /// Set to 10 in initialize, but updateTips sets it to 2 whenever tips are needed, so 2 seconds
    /// is the delay that takes effect.
    /// </summary>
    private float _tipsDelay;

    private float _currentTipsDelay;

    /// <summary>
    /// A tip is wanted only when all four hold: the ad multiple has expired, the user is level 5 or
    /// below, guide 1 is not running, and no human explosion is active.
    /// </summary>
    private bool needTips
    {
        get
        {
            if (!mainData.tapHouseData.multipleData.isExpired)
            {
                return false;
            }

            if (mainData.userData.userLevel > 5)
            {
                return false;
            }

            if (DataHandler<GuideDataHandler>.Instance.IsGuide1)
            {
                return false;
            }

            if (mainData.humanExplosion)
            {
                return false;
            }

            return true;
        }
    }

    private bool _showTips;

    private TapTipsNode _tapTipsNode;

    /// <summary>
    /// Write-only. The tip node's visibility is touched only when the value changes. Houses without
    /// a tip node just record the flag.
    /// </summary>
    private bool showTips
    {
        set
        {
            if (_showTips == value)
            {
                return;
            }

            _showTips = value;

            if (_tapTipsNode != null)
            {
                _tapTipsNode.visible = _showTips;
            }
        }
    }
    
    public override void initialize(Dictionary<string, object> parameters)
    {
        base.initialize(parameters);

        _tapDelay = 0.2f;

        _tipsDelay = 10;
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);

        refreshInterval();

        // Humans come out of the top hole when the produce angle points up, otherwise the regular
        // hole. The point is converted into the human layer's space so new humans can be placed
        // there directly.
        var hole = houseNode.holeNode;
        if (houseData.config.produce.angle.direct == Direct.Top)
        {
            hole = houseNode.topHoleNode;
        }

        _producePosition = hole.parent.TransformPoint(hole.xy, mainNode.worldNode.humanNode);

        _tapTipsNode = null;
        // Only houses with id 1 and 2 get a tap tip node; every other house keeps null.
        if (houseData.id == 1)
        {
            _tapTipsNode = mainNode.worldNode.tapTipsNode;
        }
        else if (houseData.id == 2)
        {
            _tapTipsNode = mainNode.worldNode.tapTipsNode1;
        }

        if (_tapTipsNode != null)
        {
            // Puts the tip above the top hole: x moves left by half its width to centre it, y
            // moves up by its full height so its bottom edge meets the hole. E.g. a 100x40 tip
            // over a hole at (300, 500) lands at (250, 460).
            var tapTipsPos =
                houseNode.topHoleNode.parent.TransformPoint(houseNode.topHoleNode.xy, mainNode.worldNode);
            tapTipsPos.x = tapTipsPos.x - _tapTipsNode.actualWidth / 2;
            tapTipsPos.y = tapTipsPos.y - _tapTipsNode.actualHeight;
            _tapTipsNode.xy = tapTipsPos;
        }
        
        mainData.upgradeHumanSpeedEvent += onUpgradeHumanSpeedEvent;

        mainData.expireChangeEvent += expireChangeEvent;

        mainData.expireOverEvent += expireOverEvent;

        mainData.startEventTaskEvent += startTaskEvent;
        mainData.stopEventTaskEvent += stopTaskEvent;

        // The ad timer starts at zero, so the first ad spawn comes one full config interval after
        // the bonus becomes active.
        _currentAdTapHouseInterval = 0.0f;
        _adTapHouseInterval = mainData.tapHouseConfig.interval;
    }


    public override void update(float dt)
    {
        base.update(dt);

        // Houses produce only once unlocked; any other status skips production, taps and the ad
        // bonus.
        if (houseData.status != HouseStatus.Unlock)
        {
            return;
        }

        updateAutoHuman(dt);

        updateTapHuman(dt);

        updateAdTapHouse(dt);

        // One-shot request raised through houseData. The flag is cleared first, then exactly 30
        // humans spawn, bypassing the count formula.
        if (houseData.needProduceManyHuman)
        {
            houseData.needProduceManyHuman = false;
            createHuman(30);
        }
    }

    public override void stop()
    {
        mainData.startEventTaskEvent -= startTaskEvent;
        mainData.stopEventTaskEvent -= stopTaskEvent;
        mainData.expireChangeEvent -= expireChangeEvent;
        mainData.expireOverEvent -= expireOverEvent;
        mainData.upgradeHumanSpeedEvent -= onUpgradeHumanSpeedEvent;

        base.stop();
    }

    public override bool isDone()
    {
        // Never reports done, so the house keeps working until stop is called.
        return false;
    }

    private void updateAutoHuman(float dt)
    {
        // Once expired, the counter keeps falling below zero; only a click raises it again.
        _ignoreAutoDelay -= dt;
        if (_ignoreAutoDelay > 0f)
        {
            return;
        }

        // Refreshing on every tick lets speed and explosion changes apply even when no
        // notification fires.
        refreshInterval();
        _currentInterval += dt;
        if (_currentInterval < _interval)
        {
            return;
        }

        // The timer restarts at zero instead of carrying the overshoot, so at most one automatic
        // spawn happens per frame.
        _currentInterval = 0.0f;
        createHuman();
    }

    private void updateTapHuman(float dt)
    {
        _currentTapDelay += dt;
        // During the explosion the house taps itself every 0.2 s, and checkContact skips its own
        // tap branch.
        if (mainData.humanExplosion && _currentTapDelay >= _tapDelay)
        {
            houseNodeObject.playTouchEffect(false, false);

            createHuman(true);
            _currentTapDelay = 0.0f;
        }

        updateTips(dt);
    }

    private void updateTips(float dt)
    {
        if (needTips)
        {
            // While tips are needed, the tip appears after 2 seconds of accumulated time; a click
            // resets the counter and hides it again.
            _tipsDelay = 2.0f;
            _currentTipsDelay += dt;
            if (_currentTipsDelay >= _tipsDelay)
            {
                _currentTipsDelay = 0.0f;
                showTips = true;
            }
        }
        else
        {
            showTips = false;
        }
    }

    private void updateAdTapHouse(float dt)
    {
        // Ad spawns run only while the tap-house multiple has not expired, which is the opposite
        // condition from the tips.
        if (mainData.tapHouseData.multipleData.isExpired)
        {
            return;
        }

        _ignoreAdTapHouseDelay -= dt;
        if (_ignoreAdTapHouseDelay > 0f)
        {
            return;
        }

        _currentAdTapHouseInterval += dt;
        if (_currentAdTapHouseInterval < _adTapHouseInterval)
        {
            return;
        }

        _currentAdTapHouseInterval = 0.0f;

        createHuman(true);

        houseNodeObject.playTouchEffect(false, true);

        houseNode.touchAni.Play();
    }
    
    /// <summary>
    /// Count is the configured produce count plus the extra-count bonus, plus a chance-based extra,
    /// times the explosion rate. E.g. count 2, bonus 1, extra 1 rolled, explosion rate 3: (2 + 1 +
    /// 1) * 3 = 12 humans. Calls with no argument also resolve here, because the int overload needs
    /// a count.
    /// </summary>
    private void createHuman(bool byRate = false)
    {
        int count = houseData.config.produce.count + mainData.humanExtraCountMulObj.result;

        // A random roll at or below humanData.extraCount adds the configured extra, so extraCount
        // works as a chance.
        if (FloatConvert.toCCRandom01(1f) <= mainData.humanData.extraCount)
        {
            count += mainData.humanData.config.extraCount.count;
        }

        if (mainData.humanExplosion)
        {
            count *= houseData.config.produce.explosionCountRate;
        }

        createHuman(count);
    }

    private void createHuman(int count)
    { 
        for (int i = 0; i < count; i++)
        {
            // Each human takes a pooled locus entry, which HumanLocus pushes back to the pool when
            // it finishes.
            HumanLocusData locusData = mainData.popHumanLocusData();

            locusData.type = HumanLocusDataType.Radian;
            locusData.prepare = false;
            locusData.speedRate = 1.0f;
            // The heading is min plus a random share of the span: min 30 and max 90 give 30 plus
            // up to 60, then converted to radians.
            locusData.radian = FloatConvert.toRadian(houseData.config.produce.angle.min +
                                                     FloatConvert.toCCRandom01(houseData.config.produce.angle.max -
                                                                               houseData.config.produce.angle.min));

            int gender = houseData.config.gender;
            if (gender == Gender.Mix)
            {
                // Mixed houses alternate by the counter's parity, giving 0, 1, 0, 1 across all
                // spawns of this house, even across separate calls.
                gender = _createIndex % 2;
            }

            unitMgr.createHuman(_producePosition, locusData, gender);
            _createIndex++;
        }
    }

    public override void clickEnd(Rect box)
    {
        base.clickEnd(box);
        checkContact(box);
    }

    private void checkContact(Rect box)
    {
        if (houseData.status != HouseStatus.Unlock)
        {
            return;
        }

        if (box.Overlaps(unit.contactBox))
        {
            if (!mainData.humanExplosion)
            {
                houseNodeObject.playTouchEffect(true, true);

                houseNode.touchAni.Play();

                GuideDataHandler.PostNotification("TouchHouseNotification", null, null);

                // Every click plays the effect and notifies the guide, but spawns only if at least
                // 0.2 s have passed since the last tap spawn.
                if (_currentTapDelay >= _tapDelay)
                {
                    _currentTapDelay = 0.0f;
                    createHuman(true);
                }

                _ignoreAutoDelay = 2f;

                if (needTips)
                {
                    _currentTipsDelay = 0f;
                    showTips = false;
                }
            }

            // Tracking and the one-second ad pause apply even during the explosion.
            ChannelManager.Instance.TrackingClickButton(
                DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId,
                "house_click", mainData.currentEventData.id);

            _ignoreAdTapHouseDelay = 1f;
        }
    }

    private void onUpgradeHumanSpeedEvent()
    {
        refreshInterval();
    }

    private void expireChangeEvent(ResourceMultipleData data)
    {
        refreshInterval();
    }

    private void expireOverEvent(ResourceMultipleData data)
    {
        refreshInterval();
    }

    private void startTaskEvent(EventTaskData eventTaskData)
    {
        refreshInterval();
    }

    private void stopTaskEvent(EventTaskData eventTaskData)
    {
        refreshInterval();
    }

    private void refreshInterval()
    {
        // E.g. speed 3, multipleSpeed 2 and explosionTimeRate 3 during an explosion give 3 / 2 / 3
        // = 0.5 s between automatic spawns.
        _interval = mainData.humanData.speed / mainData.multipleSpeed /
                    (mainData.humanExplosion ? houseData.config.produce.explosionTimeRate : 1f);
    }
}
