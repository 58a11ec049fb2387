/// <summary>
/// Plays the disaster's hold animation whenever it is marked dirty: at the start, and when a skill
/// registers or removes itself (the hold of a skill is holdSkill).
/// </summary>
public class DisasterAnime : SkillInterval
{
    private Disaster _disaster;

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);
        _disaster = (Disaster)this.unit;
    }

    public override void update(float dt)
    {
        base.update(dt);

        if (_disaster.animeDirty)
        {
            _disaster.animeDirty = false;
            _disaster.nodeObject.playHoldAni();
        }
    }

    public override void stop()
    {
        _disaster = null;
        base.stop();
    }
}
