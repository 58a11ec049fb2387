using DG.Tweening;
using FairyGUI;

/// <summary>
/// DOTween sequences bound to a FairyGUI object.
/// </summary>
public static class FairyGUIAction
{
    /// <summary>
    /// A sequence targeting the object; independent runs it on unscaled time.
    /// </summary>
    public static Sequence CreateSequence(this GObject target, bool independent = false)
    {
        return DOTween.Sequence().SetTarget(target).SetUpdate(independent);
    }
}
