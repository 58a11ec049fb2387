using Spine.Unity;

/// <summary>
/// Spine skeleton helpers for every namespace of the game.
/// </summary>
public static class SkeletonAnimationConvert
{
    /// <summary>
    /// Plays the animation on the track and returns its length in seconds. delay is unused.
    /// </summary>
    public static float setAnimation(this SkeletonAnimation sa, string animationName, bool loop, int trackIndex = 0, float delay = 0f)
    {
        return sa.AnimationState.SetAnimation(trackIndex, animationName, loop).Animation.Duration;
    }
}
