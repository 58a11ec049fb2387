using System.Collections.Generic;
using UnityEngine;
using FairyGUI;

/// <summary>
/// A thing in the world (space, house, human, disaster, coin). The unit manager creates it with its
/// config: prepareCreate, createNode, createExtraParts; delete runs the reverse. Its behaviour lives
/// in the skills it triggers by class name, which its skill manager runs every frame.
/// </summary>
public class Unit
{
    protected Dictionary<string, object> _config;

    protected bool nodeExist;

    protected Vector2 contactSize;

    protected bool _contactBoxDirty;

    private Rect _contactBox;

    public GComponent node { get; set; }

    /// <summary>
    /// The unit manager's group of this unit (UnitManager.GroupHuman...).
    /// </summary>
    public int group { get; private set; }

    public UnitManager unitMgr { get; private set; }

    public SkillManager skillManager { get; private set; }

    protected EducationUI.EducationNode mainNode
    {
        get { return unitMgr.mainNode; }
    }

    protected EducationData mainData
    {
        get { return unitMgr.mainData; }
    }

    /// <summary>
    /// Recomputed from getContactBox only after something marked it dirty, e.g. a move.
    /// </summary>
    public Rect contactBox
    {
        get
        {
            if (_contactBoxDirty)
            {
                _contactBox = getContactBox;
                _contactBoxDirty = false;
            }
            return _contactBox;
        }
    }

    /// <summary>
    /// A box of contactSize around the centre.
    /// </summary>
    public virtual Rect getContactBox
    {
        get { return new Rect(center - contactSize * 0.5f, contactSize); }
    }

    public virtual Vector2 center
    {
        get { return node.xy; }
    }

    public void create(UnitManager unitMgr, int group, Dictionary<string, object> config)
    {
        this.unitMgr = unitMgr;
        this.group = group;
        _config = config;
        prepareCreate();
        createNode();
        createExtraParts();
    }

    public void delete()
    {
        deleteExtraParts();
        deleteNode();
    }

    protected virtual void prepareCreate()
    {
        skillManager = new SkillManager(this);
    }

    protected virtual void createNode()
    {
    }

    protected virtual void createExtraParts()
    {
    }

    /// <summary>
    /// The skills stop here, while the node still exists.
    /// </summary>
    protected virtual void deleteExtraParts()
    {
        skillManager.stop();
    }

    protected virtual void deleteNode()
    {
        nodeExist = false;
    }

    public virtual void update(float dt)
    {
        skillManager.update(dt);
    }

    /// <summary>
    /// Starts the skill of that class. With reset, a skill of that class the unit already runs is
    /// restarted with the new parameters instead (a pooled unit coming back). category only says
    /// what the skill does ("Locus" moves the unit, "Display" shows or acts); flag is unused.
    /// </summary>
    protected void triggerSkillInterval(string className, string category, bool reset, Dictionary<string, object> parameters, bool flag)
    {
        skillManager.triggerSkill(className, reset, parameters);
    }
}
