/// <summary>
/// The disaster's plain touch: every frame the humans under its contact box die.
/// </summary>
public class DisasterContact : SkillInterval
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

        unitMgr.checkContactByBoxWithDisaster(_disaster.contactBox, _disaster);
    }

    public override void stop()
    {
        _disaster = null;
        base.stop();
    }
}
