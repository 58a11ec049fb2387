using System.Collections.Generic;
using UnityEngine;

public delegate void OnBeginContact(float radian);

/// <summary>
/// Watches one unit's contact box against a list of targets (a human against the houses). Each
/// time it starts to overlap a target, beginContact gets the direction from the target to it,
/// unless contacts are still to be ignored: a human out of a house ignores that first one.
/// </summary>
public class ContactObject
{
    private List<Unit> _targets;

    private Unit _unit;

    private int _ignoreContactCount;

    private readonly HashSet<Unit> _contacts = new HashSet<Unit>();

    public event OnBeginContact beginContact;

    /// <summary>
    /// flag is unused.
    /// </summary>
    public void start(List<Unit> targets, Unit unit, bool flag)
    {
        _targets = targets;
        _unit = unit;
        _contacts.Clear();
    }

    public void resetIgnoreContactCount(int count)
    {
        _ignoreContactCount = count;
        _contacts.Clear();
    }

    public void update(float dt)
    {
        Rect box = _unit.contactBox;
        foreach (Unit target in _targets)
        {
            if (!box.Overlaps(target.contactBox))
            {
                _contacts.Remove(target);
                continue;
            }
            if (!_contacts.Add(target))
            {
                continue;
            }
            if (_ignoreContactCount > 0)
            {
                _ignoreContactCount--;
                continue;
            }
            if (beginContact != null)
                beginContact(Vector2Convert.radian(target.contactBox.center, box.center));
        }
    }
}
