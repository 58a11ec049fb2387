using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The world's units by group, their per-frame update and the hit checks between them. It builds
/// the area's world (the space, the houses, the owned disasters) in start and removes it in stop.
/// Humans are pooled: a human that finishes goes to humanStack and the next createHuman reuses it.
/// Every position and box here is in world coordinates (EducationWorldNode), which its layers share.
/// </summary>
public class UnitManager
{
    public const int GroupSpace = 0;
    public const int GroupHuman = 1;
    public const int GroupDisaster = 2;
    public const int GroupHouse = 3;
    public const int GroupCoin = 4;

    /// <summary>
    /// The side of a humanAreas cell, in world units.
    /// </summary>
    public const int HumanAreaSize = 100;

    public EducationUI.EducationNode mainNode { get; private set; }

    public EducationData mainData { get; private set; }

    public Unit space { get; private set; }

    /// <summary>
    /// The units of each group, in creation order.
    /// </summary>
    public Dictionary<int, List<Unit>> units { get; private set; }

    public List<Unit> disasters
    {
        get { return units[GroupDisaster]; }
    }

    public Stack<Human> humanStack { get; private set; }

    public Stack<Coin> coinStack { get; private set; }

    public int activeHumanCount { get; set; }

    /// <summary>
    /// The humans in each cell of the world, keyed cellX * 1000 + cellY (HumanLocus keeps them up
    /// to date). Only cells inside the world exist.
    /// </summary>
    public Dictionary<int, List<Unit>> humanAreas { get; private set; }

    public UnitManager(EducationUI.EducationNode mainNode, EducationData mainData)
    {
        this.mainNode = mainNode;
        this.mainData = mainData;
        units = new Dictionary<int, List<Unit>>();
        for (int i = GroupSpace; i <= GroupCoin; i++)
        {
            units[i] = new List<Unit>();
        }
        humanStack = new Stack<Human>();
        coinStack = new Stack<Coin>();
        humanAreas = new Dictionary<int, List<Unit>>();
    }

    /// <summary>
    /// The space first (the others read its boxes), then a House for each house of the area on the
    /// area's house nodes, then each owned disaster, as many as it counts with the ones bought in
    /// the earn shop, entering from outside.
    /// </summary>
    public void start()
    {
        EducationUI.EducationWorldNode worldNode = mainNode.worldNode;
        int cellsX = Mathf.CeilToInt(worldNode.width / HumanAreaSize);
        int cellsY = Mathf.CeilToInt(worldNode.height / HumanAreaSize);
        for (int x = 0; x <= cellsX; x++)
        {
            for (int y = 0; y <= cellsY; y++)
            {
                humanAreas[x * 1000 + y] = new List<Unit>();
            }
        }

        space = createUnit(new Space(), GroupSpace, new Dictionary<string, object>());

        FairyGUI.GComponent eventNode = (FairyGUI.GComponent)worldNode.GetChild("eventNode" + mainData.currentEventData.id);
        HouseData[] houseDatas = mainData.houseDatas;
        for (int i = 0; i < houseDatas.Length; i++)
        {
            var config = new Dictionary<string, object>();
            config["data"] = houseDatas[i];
            config["node"] = eventNode.GetChild("houseNode" + (i + 1));
            createUnit(new House(), GroupHouse, config);
        }

        foreach (DisasterData disasterData in mainData.disasterDatas)
        {
            // The disasters bought in the earn shop come on top of the owned ones.
            int count = disasterData.count + mainData.earnData.getCountByDisasterCount(disasterData.id);
            for (int i = 0; i < count; i++)
            {
                var config = new Dictionary<string, object>();
                config["data"] = disasterData;
                createUnit(new Disaster(), GroupDisaster, config);
            }
        }
    }

    /// <summary>
    /// Every unit is deleted, the space last.
    /// </summary>
    public void stop()
    {
        for (int i = GroupCoin; i >= GroupSpace; i--)
        {
            foreach (Unit unit in units[i].ToArray())
            {
                unit.delete();
            }
            units[i].Clear();
        }
        space = null;
        humanStack.Clear();
        coinStack.Clear();
        humanAreas.Clear();
        activeHumanCount = 0;
    }

    public void update(float dt)
    {
        for (int i = GroupSpace; i <= GroupCoin; i++)
        {
            foreach (Unit unit in units[i].ToArray())
            {
                unit.update(dt);
            }
        }
    }

    private Unit createUnit(Unit unit, int group, Dictionary<string, object> config)
    {
        unit.create(this, group, config);
        units[group].Add(unit);
        return unit;
    }

    /// <summary>
    /// A human of the area's look leaves pos as locusData says. Past Human.MaxProduceCount active
    /// humans none is made.
    /// </summary>
    public void createHuman(Vector2 pos, HumanLocusData locusData, int gender)
    {
        if (activeHumanCount >= Human.MaxProduceCount)
        {
            mainData.pushHumanLocusData(locusData);
            return;
        }

        var locus = new Dictionary<string, object>();
        locus["locusData"] = locusData;
        var config = new Dictionary<string, object>();
        config["data"] = mainData.humanData;
        config["pos"] = pos;
        config["gender"] = gender;
        config["locus"] = locus;

        activeHumanCount++;
        if (humanStack.Count > 0)
        {
            humanStack.Pop().resume(config);
        }
        else
        {
            createUnit(new Human(), GroupHuman, config);
        }
    }

    /// <summary>
    /// A new disaster of that kind placed at pos, e.g. the one the new-disaster card brings.
    /// </summary>
    public void createDisasterByPosition(DisasterData disasterData, Vector2 pos)
    {
        var config = new Dictionary<string, object>();
        config["data"] = disasterData;
        config["pos"] = pos;
        createUnit(new Disaster(), GroupDisaster, config);
    }

    /// <summary>
    /// Removes the last disaster of that kind, if any.
    /// </summary>
    public void reduceDisaster(DisasterData disasterData)
    {
        Unit unit = disasters.FindLast(u => ((Disaster)u).disasterData == disasterData);
        if (unit == null)
        {
            return;
        }
        disasters.Remove(unit);
        unit.delete();
    }

    /// <summary>
    /// A disaster's plain touch: the humans it overlaps die, paying without its skill output.
    /// </summary>
    public void checkContactByBoxWithDisaster(Rect box, Disaster disaster)
    {
        checkContactByBox(box, disaster, false);
    }

    public void checkContactByBoxWithDisasterSkill(Rect box, Disaster disaster)
    {
        checkContactByBox(box, disaster, true);
    }

    public void checkContactByBoxWithSpaceSkill(Rect box)
    {
        checkContactByBox(box, null, true);
    }

    private void checkContactByBox(Rect box, Disaster disaster, bool bySkill)
    {
        foreach (Unit unit in getHumansInBox(box))
        {
            unit.skillManager.checkContactHumanByBox(box, disaster, bySkill);
        }
    }

    /// <summary>
    /// A ray crosses the world, so every human is asked.
    /// </summary>
    public void checkContactByRayWithDisasterSkill(Vector2 p, Vector2 direction, Disaster disaster)
    {
        foreach (Unit unit in units[GroupHuman].ToArray())
        {
            unit.skillManager.checkContactHumanByRay(p, direction, disaster, true);
        }
    }

    /// <summary>
    /// The humans of the cells under the box and of the cells around it, since a human's cell is
    /// that of its node's corner.
    /// </summary>
    private List<Unit> getHumansInBox(Rect box)
    {
        var found = new List<Unit>();
        int minX = Mathf.FloorToInt(box.xMin / HumanAreaSize) - 1;
        int maxX = Mathf.FloorToInt(box.xMax / HumanAreaSize) + 1;
        int minY = Mathf.FloorToInt(box.yMin / HumanAreaSize) - 1;
        int maxY = Mathf.FloorToInt(box.yMax / HumanAreaSize) + 1;
        for (int x = minX; x <= maxX; x++)
        {
            for (int y = minY; y <= maxY; y++)
            {
                List<Unit> cell;
                if (humanAreas.TryGetValue(x * 1000 + y, out cell))
                {
                    found.AddRange(cell);
                }
            }
        }
        return found;
    }

    /// <summary>
    /// A tap or swipe on the world, as a small box in world coordinates, goes to every unit.
    /// </summary>
    public void clickEnd(Rect box)
    {
        foreach (Unit unit in allUnits()) unit.skillManager.clickEnd(box);
    }

    public void swipBegin(Rect box)
    {
        foreach (Unit unit in allUnits()) unit.skillManager.swipBegin(box);
    }

    public void swipMove(Rect box)
    {
        foreach (Unit unit in allUnits()) unit.skillManager.swipMove(box);
    }

    public void swipEnd(Rect box)
    {
        foreach (Unit unit in allUnits()) unit.skillManager.swipEnd(box);
    }

    private List<Unit> allUnits()
    {
        var all = new List<Unit>();
        for (int i = GroupSpace; i <= GroupCoin; i++)
        {
            all.AddRange(units[i]);
        }
        return all;
    }
}
