/*
 * Moves one human through a status machine. Prepare holds until a swipe or click, Move runs along
 * a heading, MoveOver slows to a stop over 30 updates, and Stay idles then resumes that heading. A
 * box or ray hit leads through PrepareOver, which awards gold, to Over, which returns the locus
 * data to the pool. Movement rebounds off the space's move box and turns back on house contact.
 * When active humans exceed the stay limit, the human skips rebounding and ends once outside the
 * contains box. Every frame it re-files its unit into the manager's area lists.
 */
using System.Collections.Generic;
using DefaultNamespace;
using DefaultNamespace.GameBase;
using UnityEngine;
using FairyGUI;
using GameBase;

public class HumanLocus : HumanBase, ReboundObjectDelegate
{
    private HumanLocusData _locusData;

    private ReboundObject _reboundObject;

    private Vector2 _speedVec;

    private float _speedRadian;

    /// <summary>
    /// Length of the slowdown and progress through it, counted in update calls rather than seconds,
    /// so the slowdown's real duration depends on frame rate.
    /// </summary>
    private float _moveOverCount;

    private float _moveOverIndex;

    private SpaceMoveBox _moveBox;

    private float _currentDelay;

    private float _delay;

    private Rect _containsBox;

    /// <summary>
    /// True when active humans exceed Human.MaxStayCount at start or reuse. The human then ignores
    /// the move box and ends once it leaves _containsBox.
    /// </summary>
    private bool _checkContainsBox;

    private float _currentCheckContainsBoxDelay;

    private float _checkContainsBoxDelay;

    private ContactObject _contactHouseObject;

    /// <summary>
    /// Gold multiplier and disaster details recorded by triggerContact and read by the PrepareOver
    /// branch.
    /// </summary>
    private float _outputRate;

    private bool _contactByDisasterSkill;

    private int _contactByDisasterId;

    private HumanLocusStatus _status;

    /// <summary>
    /// Every real change resets _currentDelay, and each branch sets up what its status needs.
    /// Assigning the current value does nothing, not even the reset.
    /// </summary>
    private HumanLocusStatus status
    {
        get { return _status; }
        set
        {
            if (_status == value)
            {
                return;
            }

            var oldStatus = _status;
            _status = value;
            _currentDelay = 0f;

            if (_status == HumanLocusStatus.Prepare)
            {
                humanNodeObject.playHoldAni();
            }
            else if (_status == HumanLocusStatus.Move)
            {
                humanNodeObject.playRunAni();

                // Move lasts 0.5 s plus a random amount up to 2 s before the slowdown starts.
                _delay = 0.5f + FloatConvert.toCCRandom01(2f);

                // Coming back from Stay keeps the previous heading; any other entry recomputes it
                // from the locus data.
                if (oldStatus == HumanLocusStatus.Stay)
                {
                    updateVelocity(_speedRadian);
                }
                else
                {
                    updateVelocity();
                }

                _currentCheckContainsBoxDelay = 0f;
                _checkContainsBoxDelay = 1.0f;
            }
            else if (_status == HumanLocusStatus.MoveOver)
            {
                _moveOverCount = 30f;

                _moveOverIndex = 0;
            }
            else if (_status == HumanLocusStatus.Stay)
            {
                humanNodeObject.playHoldAni();

                // Idles 4 s plus a random amount up to 3 s before moving again.
                _delay = 4f + FloatConvert.toCCRandom01(3f);
            }
            else if (_status == HumanLocusStatus.PrepareOver)
            {
                if (_contactByDisasterSkill)
                {
                    humanNodeObject.playSkillDeadAni();
                }
                else
                {
                    humanNodeObject.playDeadAni();
                }

                // E.g. output 10, multipleOutput 2 and an output rate of 1.5 give 30 gold.
                var count = human.humanData.output * mainData.multipleOutput * _outputRate;

                mainData.outputAddGold(count, false, false);

                mainNode.topNode.playDropGoldAni(count);

                // About 1.53 seconds for the death animation before Over.
                _delay = 46f / 30f;

                mainData.statKillHuman(_contactByDisasterId);

                mainData.statGoldTrial(count);
            }
            else if (_status == HumanLocusStatus.Over)
            {
                // The locus entry goes back to the pool and the reference is dropped. The nested
                // assignment then leaves the human in None until resetElapsed reuses it.
                human.pause();

                mainData.pushHumanLocusData(_locusData);
                _locusData = null;

                status = HumanLocusStatus.None;
            }
        }
    }

    /// <summary>
    /// Only moving, slowing or idle humans can be hit, so a dying or finished human cannot be
    /// counted twice.
    /// </summary>
    public bool canContact
    {
        get
        {
            return _status == HumanLocusStatus.Move || _status == HumanLocusStatus.MoveOver ||
                   _status == HumanLocusStatus.Stay;
        }
    }

    public override void initialize(Dictionary<string, object> parameters)
    {
        base.initialize(parameters);

        updateParameters(parameters);
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);

        _reboundObject = new ReboundObject();
        _reboundObject.unit = this.unit;
        _reboundObject.listener = this;
        _reboundObject.start();

        var space = (Space) unitMgr.space;
        _containsBox = space.containsBox;
        _moveBox = space.getMoveBox(this.unit.group, this.unit.node.size);
        // Uses the active count at start; resetElapsed re-evaluates it when the human is reused.
        _checkContainsBox = unitMgr.activeHumanCount > Human.MaxStayCount;

        _contactHouseObject = new ContactObject();
        _contactHouseObject.start(unitMgr.units[UnitManager.GroupHouse], this.unit, false);
        _contactHouseObject.beginContact += beginContactWithHouse;
        // A prepared human starts with no ignored house contacts and a moving one with one;
        // resetElapsed always passes one.
        _contactHouseObject.resetIgnoreContactCount(_locusData.prepare ? 0 : 1);

        status = _locusData.prepare ? HumanLocusStatus.Prepare : HumanLocusStatus.Move;
    }

    public override void update(float dt)
    {
        base.update(dt);

        if (_status == HumanLocusStatus.Move)
        {
            updateRebound(dt);

            updateContactWithHouse(dt);

            if (updateContactWithSpace(dt))
            {
                status = HumanLocusStatus.Over;
                return;
            }

            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = HumanLocusStatus.MoveOver;
            }
        }
        else if (_status == HumanLocusStatus.MoveOver)
        {
            _moveOverIndex++;

            // The rate falls from 29/30 toward 0, e.g. 0.5 at the 15th update, shrinking the step
            // to a stop.
            updateRebound(dt, 1f - _moveOverIndex / _moveOverCount);

            updateContactWithHouse(dt);

            if (updateContactWithSpace(dt))
            {
                status = HumanLocusStatus.Over;
                return;
            }

            if (_moveOverIndex >= _moveOverCount)
            {
                status = HumanLocusStatus.Stay;
            }
        }
        else if (_status == HumanLocusStatus.Stay)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = HumanLocusStatus.Move;
            }
        }
        else if (_status == HumanLocusStatus.PrepareOver)
        {
            _currentDelay += dt;
            if (_currentDelay >= _delay)
            {
                status = HumanLocusStatus.Over;
            }
        }

        // Runs in every status, including None and PrepareOver.
        changeHumanArea();
    }

    private void updateRebound(float dt, float rate = 1f)
    {
        var side = 0;

        // The step is computed before the node moves. In normal mode the move box clamps it and
        // reports which side was hit.
        var pos = unit.node.xy + _speedVec * dt * rate;
        if (!_checkContainsBox)
        {
            _moveBox.getMoveXY(ref pos, ref side);
            if (side != 0)
            {
                // A non-zero side means a wall was reached; the rebound object may call
                // reboundSucc to set a new heading.
                _reboundObject.checkContactSpace(side);
            }

            _reboundObject.update(dt);
        }

        unit.node.xy = pos;
    }


    private void updateContactWithHouse(float dt)
    {
        _contactHouseObject.update(dt);
    }

    private bool updateContactWithSpace(float dt)
    {
        // Crowded mode only. Checks once per _checkContainsBoxDelay (1 s, restarted on entering
        // Move). Returns true once the node is outside _containsBox, which ends the human.
        if (!_checkContainsBox)
        {
            return false;
        }

        _currentCheckContainsBoxDelay += dt;
        if (_currentCheckContainsBoxDelay < _checkContainsBoxDelay)
        {
            return false;
        }

        _currentCheckContainsBoxDelay = 0f;

        if (_containsBox.Contains(unit.node.xy))
        {
            return false;
        }

        return true;
    }

    public override void stop()
    {
        _contactHouseObject.beginContact -= beginContactWithHouse;

        _reboundObject.unit = null;
        _reboundObject.listener = null;

        base.stop();
    }

    /// <summary>
    /// Reuse path for a pooled human: takes the new locus data, re-reads the crowd limit and goes
    /// straight to Move, skipping Prepare.
    /// </summary>
    public override void resetElapsed(Dictionary<string, object> parameters)
    {
        base.resetElapsed(parameters);

        updateParameters(parameters);

        _checkContainsBox = unitMgr.activeHumanCount > Human.MaxStayCount;

        _contactHouseObject.resetIgnoreContactCount(1);

        status = HumanLocusStatus.Move;
    }

    private void updateParameters(Dictionary<string, object> parameters)
    {
        _locusData = (HumanLocusData) parameters["locusData"];
    }

    private void updateVelocity()
    {
        // Position data aims at the target point and radian data uses the stored heading; any
        // other type leaves the velocity unchanged.
        if (_locusData.type == HumanLocusDataType.Postion)
        {
            updateVelocity(Vector2Convert.radian(unit.node.xy, _locusData.pos, 0));
        }
        else if (_locusData.type == HumanLocusDataType.Radian)
        {
            updateVelocity(_locusData.radian);
        }
    }

    private void updateVelocity(float radian)
    {
        // Speed is speedRate metres per second, turned into pixels through mainNode.meter. The
        // heading is kept so Stay and rebounds can reuse it.
        float rate = 1.0f * _locusData.speedRate * mainNode.meter;
        _speedVec = rate * FloatConvert.toV2(radian);
        _speedRadian = radian;
    }
    
    public override void swipBegin(Rect box)
    {
        base.swipBegin(box);
        if (_status == HumanLocusStatus.Prepare)
        {
            status = HumanLocusStatus.Move;
        }
    }

    public override void swipMove(Rect box)
    {
        base.swipMove(box);
    }

    public override void swipEnd(Rect box)
    {
        base.swipEnd(box);
    }

    public override void clickEnd(Rect box)
    {
        base.clickEnd(box);
        if (_status == HumanLocusStatus.Prepare)
        {
            status = HumanLocusStatus.Move;
        }
    }

    public override void checkContactHumanByBox(Rect box, Disaster disaster, bool bySkill)
    {
        base.checkContactHumanByBox(box, disaster, bySkill);
        checkContactByBox(box, disaster, bySkill);
    }

    private void checkContactByBox(Rect box, Disaster disaster = null, bool bySkill = false)
    {
        if (!canContact)
        {
            return;
        }

        if (!box.Overlaps(unit.contactBox))
        {
            return;
        }

        triggerContact(disaster, bySkill);
    }

    public override void checkContactHumanByRay(Vector2 p, Vector2 direction, Disaster disaster, bool bySkill)
    {
        base.checkContactHumanByRay(p, direction, disaster, bySkill);
        checkContactByRay(p, direction, disaster, bySkill);
    }

    private void checkContactByRay(Vector2 p, Vector2 direction, Disaster disaster = null,
        bool bySkill = false)
    {
        if (!canContact)
        {
            return;
        }

        Vector2 vector2 = Vector2.zero;
        if (!Vector2Convert.rayCast(p, direction, unit.contactBox, ref vector2))
        {
            return;
        }

        triggerContact(disaster, bySkill);
    }

    private void triggerContact(Disaster disaster = null, bool bySkill = false)
    {
        // The rate starts from the global disaster addition. Only skill hits multiply in the
        // disaster's own output and play the skill death animation. E.g. addition 1.2 and disaster
        // output 2 give 2.4. Hits without a disaster record id 0.
        _outputRate = mainData.disasterOutputAddition;
        _contactByDisasterSkill = false;
        _contactByDisasterId = 0;

        if (disaster != null)
        {
            if (bySkill)
            {
                _outputRate *= disaster.disasterData.output;
                _contactByDisasterSkill = true;
            }

            _contactByDisasterId = disaster.disasterData.id;
        }
        
        status = HumanLocusStatus.PrepareOver;
    }

    /// <summary>
    /// Callbacks for the rebound object: it reads the current heading through reboundRadian and
    /// supplies the new one on success.
    /// </summary>
    public void reboundSucc()
    {
        updateVelocity(_reboundObject.reboundTRadian);
    }

    public float reboundRadian()
    {
        return _speedRadian;
    }

    private void beginContactWithHouse(float radian)
    {
        // Turns by π plus or minus up to 0.3π, so the human heads back roughly the way it came.
        _speedRadian += (1 + FloatConvert.toCCRandomMINUS11(0.3f)) * Mathf.PI;
        updateVelocity(_speedRadian);
    }

    /// <summary>
    /// Key of the area list holding this unit, -1 before the first update.
    /// </summary>
    private int _currentAreaIndex = -1;

    private void changeHumanArea()
    {
        var areaX = Mathf.FloorToInt(unit.node.x / UnitManager.HumanAreaSize);
        var areaY = Mathf.FloorToInt(unit.node.y / UnitManager.HumanAreaSize);

        // Cells are keyed x * 1000 + y. E.g. with an area size of 100, a node at (250, 130) falls
        // in cell (2, 1), key 2001.
        var newAreaIndex = areaX * 1000 + areaY;
        if (newAreaIndex == _currentAreaIndex)
        {
            return;
        }

        List<Unit> currentUnits = null;
        if (unitMgr.humanAreas.TryGetValue(_currentAreaIndex, out currentUnits))
        {
            currentUnits.Remove(unit);
        }

        _currentAreaIndex = newAreaIndex;

        List<Unit> newUnits = null;
        // The unit is added only to an area list the manager already has; otherwise it sits in no
        // list until it reaches one.
        if (unitMgr.humanAreas.TryGetValue(_currentAreaIndex, out newUnits))
        {
            newUnits.Add(unit);
        }
    }
}
