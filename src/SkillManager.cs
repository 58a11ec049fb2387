/*
 * Holds the SkillInterval objects active on one unit. triggerSkill builds a skill from its type
 * name by reflection, or restarts a running one, and starts it on the unit. update advances every
 * skill and retires finished ones, stop ends them all, and the other methods forward input and
 * contact events. All loops run over a snapshot, so a skill may trigger or end skills while it
 * handles a call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The skills of one unit, in the order they were triggered. Skills are made by class name. Every
/// call is passed on to each skill; a skill that reports isDone is stopped and dropped.
/// </summary>
public class SkillManager
{
    private readonly Unit _unit;

    /// <summary>
    /// Kept in trigger order. One class can appear several times, since triggerSkill without reset
    /// always adds a new instance.
    /// </summary>
    private readonly ExtendList<SkillInterval> _skills = new ExtendList<SkillInterval>();

    public SkillManager(Unit unit)
    {
        _unit = unit;
    }

    public SkillInterval getSkill(string className)
    {
        // Compares the type's short Name, without namespace.
        return _skills.Find(s => s.GetType().Name == className);
    }

    public void triggerSkill(string className, bool reset, Dictionary<string, object> parameters)
    {
        SkillInterval skill = reset ? getSkill(className) : null;
        if (skill != null)
        {
            // The skill keeps its place in the list and its unit; startWithUnit is not called
            // again.
            skill.resetElapsed(parameters);
            return;
        }

        // Assembly.GetType needs the type's full name in SkillInterval's assembly and throws
        // TypeLoadException when it is missing. CreateInstance also needs a public parameterless
        // constructor.
        skill = (SkillInterval)Activator.CreateInstance(typeof(SkillInterval).Assembly.GetType(className, true));
        skill.initialize(parameters);
        skill.startWithUnit(_unit);
        // Added last, so a skill whose initialize or startWithUnit throws is never kept.
        _skills.Add(skill);
    }

    public void update(float dt)
    {
        // Skills triggered during this loop are not in the snapshot, so they are first updated on
        // the next call.
        foreach (SkillInterval skill in _skills.ToArray)
        {
            // A skill may end the unit, which stops the skills not yet updated this frame.
            if (!_skills.Contains(skill))
            {
                continue;
            }
            skill.update(dt);
            if (skill.isDone())
            {
                skill.stop();
                _skills.Remove(skill);
            }
        }
    }

    public void stop()
    {
        foreach (SkillInterval skill in _skills.ToArray)
        {
            skill.stop();
        }
        _skills.Clear();
    }

    public void clickEnd(Rect box)
    {
        foreach (SkillInterval skill in _skills.ToArray) skill.clickEnd(box);
    }

    public void swipBegin(Rect box)
    {
        foreach (SkillInterval skill in _skills.ToArray) skill.swipBegin(box);
    }

    public void swipMove(Rect box)
    {
        foreach (SkillInterval skill in _skills.ToArray) skill.swipMove(box);
    }

    public void swipEnd(Rect box)
    {
        foreach (SkillInterval skill in _skills.ToArray) skill.swipEnd(box);
    }

    public void checkContactHumanByBox(Rect box, Disaster disaster, bool bySkill)
    {
        foreach (SkillInterval skill in _skills.ToArray) skill.checkContactHumanByBox(box, disaster, bySkill);
    }

    public void checkContactHumanByRay(Vector2 p, Vector2 direction, Disaster disaster, bool bySkill)
    {
        foreach (SkillInterval skill in _skills.ToArray) skill.checkContactHumanByRay(p, direction, disaster, bySkill);
    }

    public void beginContactWithSpace(Contact contact)
    {
        foreach (SkillInterval skill in _skills.ToArray) skill.beginContactWithSpace(contact);
    }

    public void endContactWithSpace(Contact contact)
    {
        foreach (SkillInterval skill in _skills.ToArray) skill.endContactWithSpace(contact);
    }

    public void beginContactWithBuoy(Contact contact)
    {
        foreach (SkillInterval skill in _skills.ToArray) skill.beginContactWithBuoy(contact);
    }

    public void endContactWithBuoy(Contact contact)
    {
        foreach (SkillInterval skill in _skills.ToArray) skill.endContactWithBuoy(contact);
    }

    public void onClick()
    {
        foreach (SkillInterval skill in _skills.ToArray) skill.onClick();
    }

    public void onDoubleClick()
    {
        foreach (SkillInterval skill in _skills.ToArray) skill.onDoubleClick();
    }

    public void dragEnd()
    {
        foreach (SkillInterval skill in _skills.ToArray) skill.dragEnd();
    }
}
