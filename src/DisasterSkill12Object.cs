using Spine;
using Spine.Unity;

/// <summary>
/// One beam of disaster 12: it runs from the root bone to the end bone of the skeleton. node is
/// the debug overlay, made only in test mode.
/// </summary>
public class DisasterSkill12Object
{
    public SkeletonAnimation sa;
    public Bone bone;
    public Bone root;
    public EducationUI.UnitCollideNode node;
}
