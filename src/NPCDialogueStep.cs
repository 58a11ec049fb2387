/*
 * Lets the dialogue step prepare at most once per cycle. StepPrepare sets a flag before calling
 * the base, and StepComplete or StepEnd clears it.
 */
using DG.Tweening;
using GameLib.EventSystem;
using GameLib.Log;
using GameLib.Util;
using UnityEngine;

/// <summary>
/// 对话界面弹出步骤
/// </summary>
public class NPCDialogueStep : NPCGuideStep
{
    private bool _doPrepare; //是否已触发过了 
    /// <summary>
    /// 开始引导
    /// </summary>
    public override void StepPrepare()
    {
        if (!_doPrepare)
        {
            _doPrepare = true;
            // The flag is already set, so a destroyed step also skips repeat calls until a reset.
            if (_isDestroyed)
            {
                return;
            }
            base.StepPrepare();
        }
    }

    public override void StepComplete()
    {
        _doPrepare = false;
        base.StepComplete();
    }

    public override void StepEnd()
    {
        _doPrepare = false;
        base.StepEnd();
    }
}
