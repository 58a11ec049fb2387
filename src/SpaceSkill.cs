/*
 * Base for space skills that drop hits into the world. It lays a grid of one-metre cells over the
 * world node and subscribes the trigger and stop notifications that subclasses override. It picks
 * target positions at random over the grid, or around a clicked centre that lapses three seconds
 * after the last click.
 */
using DefaultNamespace;
using UnityEngine;

public class SpaceSkill : SkillInterval
{
    protected Vector2 _center;

    protected Vector2 _startVec;

    protected int _wc;

    protected int _hc;

    protected float _duration;

    private bool _updateByClick;

    private float _clickDelay;

    private float _currentClickDelay;

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);

        float mw = mainNode.worldNode.actualWidth;
        float mh = mainNode.worldNode.actualHeight;
        float mr = mainNode.meter;
        int wc = Mathf.FloorToInt(mw / mr);
        int hc = Mathf.FloorToInt(mh / mr);
        // Centres the grid, e.g. width 1000 and meter 120 give 8 cells and 40 px left over, so the
        // grid starts at x = 20.
        _startVec = new Vector2((mw - wc * mr) * 0.5f, (mh - hc * mr) * 0.5f);
        _wc = wc;
        _hc = hc;

        mainData.triggerSpaceSkillEvent += triggerSpaceSkillEvent;
        mainData.stopSpaceSkillEvent += stopSpaceSkillEvent;
    }

    public override void update(float dt)
    {
        base.update(dt);

        // When the click window ends, the centre is cleared and positions go back to random grid
        // cells.
        if (_updateByClick)
        {
            _currentClickDelay += dt;
            if (_currentClickDelay >= _clickDelay)
            {
                _updateByClick = false;
                _center = Vector2.zero;
            }
        }
    }

    public override void stop()
    {
        mainData.triggerSpaceSkillEvent -= triggerSpaceSkillEvent;
        mainData.stopSpaceSkillEvent -= stopSpaceSkillEvent;
        base.stop();
    }

    public override bool isDone()
    {
        return false;
    }

    public override void clickEnd(Rect box)
    {
        // Subclasses set _center before calling this, so every aiming click restarts the 3-second
        // window. A zero centre means no target.
        if (_center != Vector2.zero)
        {
            _updateByClick = true;
            _clickDelay = 3f;
            _currentClickDelay = 0f;
        }

        base.clickEnd(box);
    }

    public Vector2 getPostion()
    {
        Vector2 vector2 = Vector2.zero;
        if (_center == Vector2.zero)
        {
            float mr = mainNode.meter;
            // Without a centre: a random cell plus a random offset inside it. With a centre: a
            // random distance up to the skill range in metres, in a random direction.
            vector2 = _startVec + new Vector2(IntConvert.toCCRandomIndex(_wc) * mr + FloatConvert.toCCRandom01(mr),
                IntConvert.toCCRandomIndex(_hc) * mr + FloatConvert.toCCRandom01(mr));
        }
        else
        {
            var space = ((Space) unit);
            vector2 = _center + FloatConvert.toCCRandom01(space.spaceConfig.skill.range * mainNode.meter) *
                FloatConvert.toV2(Mathf.PI * FloatConvert.toCCRandom01(2f));
        }

        return vector2;
    }

    public virtual void triggerSpaceSkillEvent(float duration)
    {
    }

    public virtual void stopSpaceSkillEvent()
    {
    }
}
