using UnityEngine;

/// <summary>
/// Moves a disaster: in from outside the space to a point inside its move box, then on at its
/// speed, turning toward the nearest human every second (homing follow) and bouncing off the sides
/// of the move box. A skill may switch off the homing or the bounce, or steer itself; a dragged
/// disaster stays where the finger puts it.
/// </summary>
public class DisasterLocus : Locus
{
    private const float HomingDelay = 1f;

    private Disaster _disaster;

    private Vector2 _enterPosition;

    private float _currentHomingDelay;

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);
        _disaster = (Disaster)this.unit;

        Rect box = _disaster.moveBox.box;
        _enterPosition = new Vector2(box.xMin + FloatConvert.toCCRandom01(box.width), box.yMin + FloatConvert.toCCRandom01(box.height));
        float radian = _disaster.outsideSpace
            ? Vector2Convert.radian(unit.node.xy, _enterPosition)
            : FloatConvert.toCCRandom01(2 * Mathf.PI);
        _disaster.updateVelocity(radian);
    }

    public override void update(float dt)
    {
        base.update(dt);

        if (_disaster.dragging)
        {
            return;
        }

        if (_disaster.outsideSpace)
        {
            _disaster.updateVelocity(Vector2Convert.radian(unit.node.xy, _enterPosition));
            unit.node.xy = unit.node.xy + _disaster.moveSpeedVector * dt;
            if (_disaster.moveBox.box.Contains(unit.node.xy))
            {
                _disaster.outsideSpace = false;
            }
            return;
        }

        float radian = _disaster.moveSpeedRadian;
        if (!_disaster.ignoreHomingFollow)
        {
            _currentHomingDelay += dt;
            if (_currentHomingDelay >= HomingDelay)
            {
                _currentHomingDelay = 0f;
                radian = homingRadian(radian);
            }
        }
        // Set every frame, so speed changes (upgrades, boosts, a skill's move rate) apply at once.
        _disaster.updateVelocity(radian);

        Vector2 pos = unit.node.xy + _disaster.moveSpeedVector * dt;
        if (!_disaster.ignoreContactSpace)
        {
            int side = 0;
            _disaster.moveBox.getMoveXY(ref pos, ref side);
            if (side == MoveBoxSide.Left || side == MoveBoxSide.Right)
            {
                _disaster.updateVelocity(Mathf.PI - radian);
            }
            else if (side == MoveBoxSide.Top || side == MoveBoxSide.Bottom)
            {
                _disaster.updateVelocity(-radian);
            }
        }
        unit.node.xy = pos;
    }

    public override void stop()
    {
        _disaster = null;
        base.stop();
    }

    /// <summary>
    /// Toward the nearest active human, or the current heading when there is none.
    /// </summary>
    private float homingRadian(float radian)
    {
        Vector2 center = _disaster.contactBox.center;
        float minDistance = float.MaxValue;
        foreach (Unit u in unitMgr.units[UnitManager.GroupHuman])
        {
            if (!((Human)u).enable)
            {
                continue;
            }
            Vector2 target = u.contactBox.center;
            float distance = Vector2.Distance(center, target);
            if (distance < minDistance)
            {
                minDistance = distance;
                radian = Vector2Convert.radian(center, target, radian);
            }
        }
        return radian;
    }
}
