/*
 * Hazard unit that the player can drag and click, with look, speed and behaviour taken from
 * DisasterData. createNode builds a FairyGUI node with a Spine animation. For id 10 it also builds
 * a second, invisible-to-logic touch node on the upper disaster layer, while the visible node goes
 * to the bottom layer. Drag handlers then copy the touch node's position onto the visible node.
 * createExtraParts places the unit and starts four skill intervals. update pushes nodeObject.uiXY
 * to the node every frame, and clicks, drags and contacts are forwarded to skillManager.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using Spine.Unity;

public class Disaster : Unit
{
    public DisasterData disasterData { get; private set; }
    public DisasterNodeObject nodeObject { get; private set; }
    public EducationUI.IDisasterNode iDisasterNode { get; private set; }
    public SkeletonAnimation sa { get; private set; }
    /// <summary>
    /// The contact box is owned by nodeObject rather than computed from contactSize here.
    /// </summary>
    public override Rect getContactBox
    {
        get { return nodeObject.contactBox; }
    }
    protected override void prepareCreate()
    {
        base.prepareCreate();
        disasterData = (DisasterData)_config["data"];
    }
    protected override void createNode()
    {
        base.createNode();
        // Only id 10 splits drawing and input across two layers. Every other id uses one node for
        // both.
        if (disasterData.id == 10)
        {
            node = EducationUI.DisasterNode.CreateInstance();
            mainNode.worldNode.disasterBotNode.AddChild(node);
            
            touchNode = EducationUI.DisasterNode.CreateInstance();
            mainNode.worldNode.disasterNode.AddChild(touchNode);
        }
        else
        {
            node = EducationUI.DisasterNode.CreateInstance();
            mainNode.worldNode.disasterNode.AddChild(node);
        }
        if (disasterData.id == 1)
        {
            DisasterSkill1.Disaster1IsShowTips = mainData.FirstOpen;
        }

        GGraph container = node.GetChild("saGraph").asGraph;
        container.visible = true;
        // The animation name is built from the id, so id 3 loads "disaster3".
        sa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("disaster" + disasterData.id, 1f, container, false);
        nodeExist = true;
        // The initial visibility follows EduParameter.CanShowBuoy rather than always being shown.
        node.visible = EduParameter.CanShowBuoy;
        contactSize = node.size * 0.75f;
        iDisasterNode = (EducationUI.IDisasterNode)node;
        // This subscription is removed in deleteNode. Both lines must stay paired, or a deleted
        // unit keeps receiving callbacks.
        iDisasterNode.positionChangedEvent += DisasterNode_PositionChangedEvent;

        nodeObject = new DisasterNodeObject();
        // These five ids set isCenter on the node object before startWithUnit runs.
        if (disasterData.id == 13
            || disasterData.id == 15 || disasterData.id == 10
            || disasterData.id == 7 || disasterData.id == 8)
        {
            nodeObject.isCenter = true;
        }
        nodeObject.startWithUnit(this);
        // The touch node is sized only after the visible node exists, so the hit area matches it.
        if (touchNode != null)
        {
            touchNode.size = node.size;
        }
    }
    protected override void createExtraParts()
    {
        base.createExtraParts();
        // startSkill creates the speed multipliers that the moveSpeedVector getter reads.
        // startContact sets outsideSpace to true, and the branch below then overwrites it. Moving
        // startContact after the branch would leave every disaster marked as outside.
        startSkill();
        startAnime();
        startContact();
        Space space = (Space)unitMgr.space;
        // Without "pos" the disaster starts at a point supplied by the space's getOutsideXY and is
        // flagged as outside the space.
        if (_config.ContainsKey("pos"))
        {
            node.xy = ObjectConvert.toVector2(_config["pos"]);
            outsideSpace = false;
        }
        else
        {
            node.xy = space.getOutsideXY();
            outsideSpace = true;
        }
        triggerSkillInterval("DisasterAnime", "Display", false, null, false);
        triggerSkillInterval("DisasterLocus", "Locus", false, null, false);
        triggerSkillInterval("DisasterContact", "Display", false, null, false);
        // The skill interval name carries the skill config id, so skill id 4 triggers
        // "DisasterSkill4".
        triggerSkillInterval("DisasterSkill" + disasterData.skillConfig.id, "Display", false, null, false);
        // This is called once by hand so the contact box is marked dirty and the touch node is
        // aligned at the starting position.
        DisasterNode_PositionChangedEvent();
        registerTouch();
    }
    protected override void deleteExtraParts()
    {
        removeRegisterTouch();
        stopSkill();
        stopAnime();
        stopContact();
        base.deleteExtraParts();
    }
    protected override void deleteNode()
    {
        // Teardown runs in reverse of creation: node object, event subscription, then the FairyGUI
        // nodes.
        nodeObject.stop();
        nodeObject = null;
        iDisasterNode.positionChangedEvent -= DisasterNode_PositionChangedEvent;
        iDisasterNode = null;
        sa = null;
        // The second argument asks FairyGUI to dispose the node as it is removed.
        node.parent.RemoveChild(node,true);
        node = null;
        if (touchNode != null)
        {
            touchNode.parent.RemoveChild(touchNode, true);
            touchNode = null;
        }
        base.deleteNode();
    }

    public void DisasterNode_PositionChangedEvent()
    {
        _contactBoxDirty = true;
        if (touchNode != null)
        {
            touchNode.xy = node.xy;
        }
    }

    public override void update(float dt)
    {
        base.update(dt);
        // The node's UI overlay position is refreshed from nodeObject on every update.
        iDisasterNode.UpdateUIP(nodeObject.uiXY);
    }

    public bool animeDirty;
    public void startAnime()
    {
        animeDirty = true;
    }
    public void stopAnime()
    {
        animeDirty = false;
    }

    public bool outsideSpace;
    public bool ignoreContactSpace;
    public SpaceMoveBox moveBox;
    private void startContact()
    {
        outsideSpace = true;
        ignoreContactSpace = false;
        Space space = (Space)unitMgr.space;
        moveBox = space.getMoveBox(group, node.size);
    }
    private void stopContact()
    {
        moveBox = null;
        outsideSpace = false;
        ignoreContactSpace = false;
    }
    public virtual void beginContactWithSpace(Contact contact)
    {
        skillManager.beginContactWithSpace(contact);
    }
    public virtual void endContactWithSpace(Contact contact)
    {
        skillManager.endContactWithSpace(contact);
    }
    public virtual void beginContactWithBuoy(Contact contact)
    {
        skillManager.beginContactWithBuoy(contact);
    }
    public bool isGuiding;
    public void registerGuide()
    {
        isGuiding = true;
    }
    public void removeRegisterGuide()
    {
        isGuiding = false;
    }
    
    /// <summary>
    /// While a skill is registered, only skillSpeedMulObj scales the stored vector. Otherwise three
    /// multipliers apply: the unit's, the global one and the data's. For example, a stored (2,0)
    /// with multipliers 1.5, 1 and 2 reads as (6,0). The setter stores the raw vector, and the
    /// multipliers are only non-null between startSkill and stopSkill.
    /// </summary>
    public Vector2 moveSpeedVector
    {
        get
        {
            if (isSkill)
            {
                return _moveSpeedVector * skillSpeedMulObj.result;
            }
            return _moveSpeedVector * speedMulObj.result * mainData.disasterSpeedMulObj.result * disasterData.speedMulObj.result;
        }
        set
        {
            _moveSpeedVector = value;
        }
    }
    private Vector2 _moveSpeedVector;
    public float moveSpeed;
    public float moveSpeedRadian;
    public bool ignoreHomingFollow;
    public bool ignoreNodeScaleX;
    public MultiplyObjectByFloat speedMulObj { get; private set; }
    public MultiplyObjectByFloat skillSpeedMulObj { get; private set; }

    public bool isSkill { get; private set; }
    public float skillMoveSpeed;
    public void startSkill()
    {
        moveSpeedVector = default(Vector2);
        moveSpeed = 0f;
        ignoreHomingFollow = false;
        ignoreNodeScaleX = false;
        // Both multipliers start at 1 and are tagged with the practice object id.
        speedMulObj = new MultiplyObjectByFloat(1f, (int)EduObjectHandler.CommonObject.practice);
        skillSpeedMulObj = new MultiplyObjectByFloat(1f, (int)EduObjectHandler.CommonObject.practice);
    }
    public void stopSkill()
    {
        moveSpeedVector = default(Vector2);
        moveSpeed = 0f;
        ignoreHomingFollow = false;
        ignoreNodeScaleX = false;
        speedMulObj = null;
        skillSpeedMulObj = null;
    }
    /// <summary>
    /// This switches the node animation to its "Skill" variant and makes updateVelocity and
    /// moveSpeedVector use the skill speed and multiplier.
    /// </summary>
    public void registerSkill(bool animeDirty = true)
    {
        nodeObject.extraAniString = "Skill";
        isSkill = true;
        this.animeDirty = animeDirty;
    }
    public void removeRegisterSkill(bool animeDirty = true)
    {
        nodeObject.extraAniString = "";
        isSkill = false;
        this.animeDirty = animeDirty;
    }
    /// <summary>
    /// The base speed is skillMoveSpeed during a skill, otherwise disasterData.speed, and either is
    /// scaled by DisasterSpeedCF. For example, a speed of 2 with a factor of 1.5 gives moveSpeed 3,
    /// times the direction from FloatConvert.toV2(radian).
    /// </summary>
    public void updateVelocity(float radian)
    {
        float speed = isSkill ? skillMoveSpeed : disasterData.speed;
        speed *= EduParameter.DisasterSpeedCF;
        moveSpeed = speed;
        moveSpeedVector = moveSpeed * FloatConvert.toV2(radian);
        moveSpeedRadian = radian;
        if (!ignoreNodeScaleX)
        {
            // The node is mirrored (scaleX -1) when the effective vector points right, and left
            // unmirrored otherwise.
            node.scaleX = moveSpeedVector.x > 0 ? -1 : 1;
        }
    }
    /// <summary>
    /// Removing before adding keeps at most one click handler on the active input node, whatever
    /// the previous state was.
    /// </summary>
    public void guideTouchStatus(bool touchable)
    {
        if (touchNode != null)
        {
            touchNode.onClick.Remove(onTouchClick);
            if (touchable)
            {
                touchNode.onClick.Add(onTouchClick);
            }
        }
        else
        {
            node.onClick.Remove(onTouchClick);
            if (touchable)
            {
                node.onClick.Add(onTouchClick);
            }
        }
    }
    public bool dragging;
    public GComponent touchNode;
    /// <summary>
    /// Input is attached to the touch node when one exists, so for id 10 the visible node receives
    /// no drag or click.
    /// </summary>
    private void registerTouch()
    {
        if (touchNode != null)
        {
            touchNode.draggable = true;
            touchNode.onDragStart.Add(onDragStart);
            touchNode.onDragMove.Add(onDragMove);
            touchNode.onDragEnd.Add(onDragEnd);
            touchNode.onClick.Add(onTouchClick);
        }
        else
        {
            node.draggable = true;
            node.onDragStart.Add(onDragStart);
            node.onDragMove.Add(onDragMove);
            node.onDragEnd.Add(onDragEnd);
            node.onClick.Add(onTouchClick);
        }
    }
    private void removeRegisterTouch()
    {
        node.onDragStart.Remove(onDragStart);
        node.onDragMove.Remove(onDragMove);
        node.onDragEnd.Remove(onDragEnd);
        if (touchNode != null)
        {
            touchNode.onDragStart.Remove(onDragStart);
            touchNode.onDragMove.Remove(onDragMove);
            touchNode.onDragEnd.Remove(onDragEnd);
        }
    }
    private void onDragStart(EventContext eventContext)
    {
        dragging = true;
        if (touchNode != null)
        {
            // For id 10 the touch node is what moves under the finger, so the visible node is
            // snapped to it at start, during the drag and at the end.
            node.xy = touchNode.xy;
        }
    }
    private void onDragMove(EventContext eventContext)
    {
        if (touchNode != null)
        {
            node.xy = touchNode.xy;
        }
    }
    private void onDragEnd(EventContext eventContext)
    {
        dragging = false;
        if (touchNode != null)
        {
            node.xy = touchNode.xy;
        }
        // skillManager is told about the drag end only after dragging is cleared.
        skillManager.dragEnd();
    }
    private void onTouchClick(EventContext eventContext)
    {
        onClick();
    }
    private void onClick()
    {
        skillManager.onClick();
        // Each click both notifies the skill manager and plays the touch effect, then posts a
        // guide notification.
        nodeObject.playTouchEffect(true, true);
        GuideDataHandler.PostNotification("TouchDisasterNotification", null, null);
    }

    private void onDoubleClick()
    {
        skillManager.onDoubleClick();
        nodeObject.playTouchEffect(true, true);
        GuideDataHandler.PostNotification("TouchDisasterNotification", null, null);
    }
    public void guideToDoubleClick()
    {
        onClick();
    }
}
