/*
 * Attaches touchBegin to FairyGUI's stage-wide touch-begin event for the length of a game, adding
 * it in startGame and removing it in stopGame so the handler is not left registered.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

public class TouchRule : Rule
{
    public TouchRule(Dictionary<string, object> parameters) : base(parameters)
    {
    }

    public override void startGame()
    {
        base.startGame();
        Stage.inst.onTouchBegin.Add(touchBegin);
    }

    public override void progressUpdate(float dt)
    {
        base.progressUpdate(dt);
    }

    public override void stopGame()
    {
        Stage.inst.onTouchBegin.Remove(touchBegin);
        base.stopGame();
    }

    private void touchBegin()
    {
    }
}
