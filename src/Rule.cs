using System.Collections.Generic;

/// <summary>
/// A rule of the game scene (walker spawns, touches): start and stop bracket it, startGame,
/// progressUpdate and stopGame run it. It works on the live main screen.
/// </summary>
public class Rule
{
    public EducationUI.EducationNode mainNode
    {
        get { return EducationUI.EducationNode.Instance; }
    }

    public EducationData mainData
    {
        get { return mainNode.mainData; }
    }

    public UnitManager unitMgr
    {
        get { return mainNode.unitMgr; }
    }

    /// <summary>
    /// The rules here take nothing from parameters.
    /// </summary>
    public Rule(Dictionary<string, object> parameters)
    {
    }

    public virtual void start()
    {
    }

    public virtual void stop()
    {
    }

    public virtual void startGame()
    {
    }

    public virtual void progressUpdate(float dt)
    {
    }

    public virtual void stopGame()
    {
    }
}
