using DG.Tweening;
using FairyGUI;
using UnityEngine;

/// <summary>
/// DOTween tweens of a FairyGUI object's scale, alpha and position, for FairyGUIAction's sequences.
/// independent runs a tween on unscaled time.
/// </summary>
public static class GObjectConvert
{
    public static Tweener DoTweenScale(this GObject target, Vector2 scale, float duration)
    {
        return DOTween.To(() => target.scale, v => target.scale = v, scale, duration).SetTarget(target);
    }

    public static Tweener DoTweenFade(this GObject target, float alpha, float duration, bool independent = false)
    {
        return DOTween.To(() => target.alpha, v => target.alpha = v, alpha, duration).SetTarget(target).SetUpdate(independent);
    }

    public static Tweener DoTweenMoveY(this GObject target, float y, float duration, bool independent = false)
    {
        return DOTween.To(() => target.y, v => target.y = v, y, duration).SetTarget(target).SetUpdate(independent);
    }

    public static Tweener DoTweenMove(this GObject target, Vector2 xy, float duration)
    {
        return DOTween.To(() => target.xy, v => target.xy = v, xy, duration).SetTarget(target);
    }
}
