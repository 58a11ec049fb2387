/*
 * Wraps a unit's UI component and exposes its geometry and animation in one of two modes, chosen
 * by type. Node mode reads positions from the body1 and body2 graph children and switches movie
 * clips through the aniStatus controller. Sa mode reads skeleton bones and plays skeleton
 * animations. startWithUnit or startWithNode must run first to bind the node and find its children
 * or bones, and stop releases them. Subclasses remap animation keys and durations by overriding
 * getMovieClipKey, getMovieClipDuration and getSaAnimationKey.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using EducationUI;
using Spine;
using Spine.Unity;

public class UnitNodeObject
{
	protected Unit unit;

	protected GComponent _node;

	private GGraph _body1Node;

	private GGraph _body2Node;

	private Controller _aniController;

	private GGraph _saNode;

	private SkeletonAnimation _sa;

	private Bone _body1Bone;

	private Bone _body2Bone;

    private Bone _touch1Bone;

    private Bone _touch2Bone;

    private Bone _size1Bone;

    private Bone _size2Bone;

    private Bone _uiBone;

	private Dictionary<string, GMovieClip> _anis;

    public bool isCenter;

	private TouchEffectNode _touchEffectNode;

	/// <summary>
	/// Filled only in Sa mode, with the shoot bones the skeleton actually has. It stays empty in
	/// Node mode, where getShootP falls back to the node position.
	/// </summary>
	protected ExtendList<Bone> _shootBones;

	public virtual string[] shootBoneStrings
	{
		get
		{
			return new string[]
			{
				"shoot"
			};
		}
	}

	/// <summary>
	/// Min and max span the two body points whatever their order, so swapped corners still give a
	/// non-negative size.
	/// </summary>
	public Rect contactBox
	{
		get
		{
			Vector2 bodyP = this.bodyP1;
			Vector2 bodyP2 = this.bodyP2;
			return new Rect
			{
				xMin = Mathf.Min(bodyP.x, bodyP2.x),
				xMax = Mathf.Max(bodyP.x, bodyP2.x),
				yMin = Mathf.Min(bodyP.y, bodyP2.y),
				yMax = Mathf.Max(bodyP.y, bodyP2.y)
			};
		}
	}

	public Rect touchBox
	{
		get
		{
			Vector2 touchP = this.touchP1;
			Vector2 touchP2 = this.touchP2;
			return new Rect
			{
				xMin = Mathf.Min(touchP.x, touchP2.x),
				xMax = Mathf.Max(touchP.x, touchP2.x),
				yMin = Mathf.Min(touchP.y, touchP2.y),
				yMax = Mathf.Max(touchP.y, touchP2.y)
			};
		}
	}

	public Rect sizeBox
	{
		get
		{
			Vector2 sizeP = this.sizeP1;
			Vector2 sizeP2 = this.sizeP2;
			return new Rect
			{
				xMin = Mathf.Min(sizeP.x, sizeP2.x),
				xMax = Mathf.Max(sizeP.x, sizeP2.x),
				yMin = Mathf.Min(sizeP.y, sizeP2.y),
				yMax = Mathf.Max(sizeP.y, sizeP2.y)
			};
		}
	}

	public virtual UnitNodeObjectType type
	{
		get
		{
			return UnitNodeObjectType.Node;
		}
	}

	/// <summary>
	/// Any type other than Node or Sa yields the origin.
	/// </summary>
	public virtual Vector2 bodyP1
	{
		get
		{
			if (this.type == UnitNodeObjectType.Node)
			{
				return this.getXYByGGraph(this._body1Node);
			}
			if (this.type == UnitNodeObjectType.Sa)
			{
				return this.getXYByBone(this._body1Bone);
			}
			return Vector2.zero;
		}
	}

	public virtual Vector2 bodyP2
	{
		get
		{
			if (this.type == UnitNodeObjectType.Node)
			{
				return this.getXYByGGraph(this._body2Node);
			}
			if (this.type == UnitNodeObjectType.Sa)
			{
				return this.getXYByBone(this._body2Bone);
			}
			return Vector2.zero;
		}
	}

	/// <summary>
	/// In Node mode the touch and size points reuse the body graphs, so touchBox and sizeBox equal
	/// contactBox there.
	/// </summary>
	public virtual Vector2 touchP1
	{
		get
		{
			if (this.type == UnitNodeObjectType.Node)
			{
				return this.getXYByGGraph(this._body1Node);
			}
			if (this.type == UnitNodeObjectType.Sa)
			{
				return this.getXYByBone(this._touch1Bone);
			}
			return Vector2.zero;
		}
	}

	public virtual Vector2 touchP2
	{
		get
		{
			if (this.type == UnitNodeObjectType.Node)
			{
				return this.getXYByGGraph(this._body2Node);
			}
			if (this.type == UnitNodeObjectType.Sa)
			{
				return this.getXYByBone(this._touch2Bone);
			}
			return Vector2.zero;
		}
	}

	public virtual Vector2 sizeP1
	{
		get
		{
			if (this.type == UnitNodeObjectType.Node)
			{
				return this.getXYByGGraph(this._body1Node);
			}
			if (this.type == UnitNodeObjectType.Sa)
			{
				return this.getXYByBone(this._size1Bone);
			}
			return Vector2.zero;
		}
	}

	public virtual Vector2 sizeP2
	{
		get
		{
			if (this.type == UnitNodeObjectType.Node)
			{
				return this.getXYByGGraph(this._body2Node);
			}
			if (this.type == UnitNodeObjectType.Sa)
			{
				return this.getXYByBone(this._size2Bone);
			}
			return Vector2.zero;
		}
	}

	/// <summary>
	/// In Sa mode the point is in the node's own coordinates, and it is the origin when the
	/// skeleton has no ui bone. In Node mode it is body1 in the parent's coordinates.
	/// </summary>
	public virtual Vector2 uiXY
	{
		get
		{
			if (this.type == UnitNodeObjectType.Node)
			{
				return this.getXYByGGraph(this._body1Node);
			}
			if (this.type == UnitNodeObjectType.Sa)
			{
				return this.getUIXYByBone(this._uiBone);
			}
			return Vector2.zero;
		}
	}

	public virtual Vector2 shootP
	{
		get
		{
			return this.getShootP(0);
		}
	}

	public UnitNodeObject()
	{
		this._anis = new Dictionary<string, GMovieClip>();
		this._shootBones = new ExtendList<Bone>();
	}

	public virtual void startWithUnit(Unit unit)
	{
		this.unit = unit;
		this.startWithNode(this.unit.node);
	}

	public virtual void startWithNode(GComponent node)
	{
		this._node = node;
		this._touchEffectNode = (TouchEffectNode)this._node.GetChild("touchEffectNode");
		if (this.type == UnitNodeObjectType.Node)
		{
			this._body1Node = this._node.GetChild("body1").asGraph;
			this._body2Node = this._node.GetChild("body2").asGraph;
			this._aniController = this._node.GetController("aniStatus");
			// Node mode stops here: no shoot bones are collected and the node keeps its size.
			return;
		}
		if (this.type == UnitNodeObjectType.Sa)
		{
			this._saNode = this._node.GetChild("saGraph").asGraph;
			this._sa = ((SaWrapper)this._saNode.displayObject).sa;
			this._body1Bone = this._sa.skeleton.FindBone("box1");
			this._body2Bone = this._sa.skeleton.FindBone("box2");
            this._size1Bone = this._sa.skeleton.FindBone("size1");
            this._size2Bone = this._sa.skeleton.FindBone("size2");
            this._touch1Bone = this._sa.skeleton.FindBone("touch1");
            this._touch2Bone = this._sa.skeleton.FindBone("touch2");
            this._uiBone = this._sa.skeleton.FindBone("ui");
			// Sa mode sizes the node to the box between the size1 and size2 bones. That box is
			// read through getXYByBone, so _sa and the bones must already be set.
			this._node.SetSize(this.sizeBox.size.x, this.sizeBox.size.y);
		    // Places the skeleton graph at bottom center: a 200 by 300 node puts it at (100, 300).
		    // With isCenter, which must be set before this call, it moves to (100, 150).
		    this._saNode.xy = new Vector2(this._node.size.x / 2f, this._node.size.y);
            if (this.isCenter)
            {
                this._saNode.xy = new Vector2(this._node.size.x / 2f, this._node.size.y / 2f);
            }
            // The touch effect's x is centered on the node, but its y is half the touch box height
            // rather than half the node height.
            this._touchEffectNode.xy = new Vector2(this._node.size.x / 2f, this.touchBox.size.y / 2f);
			string[] boneNames = this.shootBoneStrings;
			for (int i = 0; i < boneNames.Length; i++)
			{
				Bone bone = this._sa.skeleton.FindBone(boneNames[i]);
				if (bone != null)
				{
					this._shootBones.Add(bone);
				}
			}
		}
	}

	/// <summary>
	/// Sets _shootBones to null, so this instance cannot be started again in Sa mode.
	/// </summary>
	public virtual void stop()
	{
		this.unit = null;
		this._node = null;
		this._body1Node = null;
		this._body2Node = null;
		this._aniController = null;
		this._saNode = null;
		this._sa = null;
		this._body1Bone = null;
		this._body2Bone = null;
		this._shootBones.Clear();
		this._shootBones = null;
		this._touchEffectNode = null;
	}

	public float playHoldPrepareAni()
	{
		return this.playAni("holdPrepare", false);
	}

	public float playHoldAni()
	{
		return this.playAni("hold", true);
	}

	public float playHoldOverAni()
	{
		return this.playAni("holdOver", false);
	}

	public float playAppearAni()
	{
		return this.playAni("appear", false);
	}

	public float playDisappearAni()
	{
		return this.playAni("disappear", false);
	}

	public float playDeadAni()
	{
		return this.playAni("dead", false);
	}

	public float playRunAni()
	{
		return this.playAni("run", true);
	}

	/// <summary>
	/// Returns the duration that the chosen path reports: the subclass value in Node mode, or what
	/// setAnimation returns in Sa mode. Other types return 0.
	/// </summary>
	public float playAni(string key, bool repeat = true)
	{
		if (this.type == UnitNodeObjectType.Node)
		{
			return this.playMoveClipAni(key, repeat);
		}
		if (this.type == UnitNodeObjectType.Sa)
		{
			return this._sa.setAnimation(this.getSaAnimationKey(key), repeat, 0, 0f);
		}
		return 0f;
	}

	public float playMoveClipAni(string key, bool repeat = true)
	{
		string movieClipKey = this.getMovieClipKey(key);
		// Controller page names must match the movie clip child names, because the same mapped key
		// selects both.
		this._aniController.selectedPage = movieClipKey;
		GMovieClip movieClip = this.getMovieClip(movieClipKey);
		this.playNowMovieClipAni(movieClip);
		// An end of -1 plays to the last frame. A times value of 1 plays once; -1, like 0, loops.
		movieClip.SetPlaySettings(0, -1, repeat ? -1 : 1, 0);
		// Passes the mapped key, not the bare one, to getMovieClipDuration.
		return this.getMovieClipDuration(movieClipKey);
	}

	public virtual string getMovieClipKey(string key)
	{
		return key;
	}

	public virtual float getMovieClipDuration(string key)
	{
		return 0f;
	}

	/// <summary>
	/// Looks up each child once and caches it, so playNowMovieClipAni resets only the clips that
	/// have already been fetched.
	/// </summary>
	protected GMovieClip getMovieClip(string key)
	{
		GMovieClip gMovieClip = null;
		if (!this._anis.TryGetValue(key, out gMovieClip))
		{
			gMovieClip = (GMovieClip)this._node.GetChild(key);
			this._anis[key] = gMovieClip;
		}
		return gMovieClip;
	}

	/// <summary>
	/// Restarts the chosen clip at frame 0 and stops and rewinds every other cached clip, so only
	/// one clip plays at a time.
	/// </summary>
	private void playNowMovieClipAni(GMovieClip ani)
	{
		ani.frame = 0;
		ani.playing = true;
		foreach (KeyValuePair<string, GMovieClip> current in this._anis)
		{
			if (current.Value != ani)
			{
				current.Value.playing = false;
				current.Value.frame = 0;
			}
		}
	}

	public virtual string getSaAnimationKey(string key)
	{
		return key;
	}

	public void playTouchEffect(bool taptic = true, bool ani = true)
	{
		if (taptic)
		{
			TapticEngine.TriggerWarning();
		}
		if (ani)
		{
			this.playTouchAni();
		}
	}

	public void playTouchAni()
	{
		if (this._touchEffectNode == null)
		{
			return;
		}
		this._touchEffectNode.touchAni.Play();
	}

	/// <summary>
	/// When the parent's pivot acts as anchor, removes the pivot offset, then maps the local point
	/// into the coordinates of _node's parent, the space shared by the box properties.
	/// </summary>
	public Vector2 getXYByGGraph(GGraph graph)
	{
		GComponent parent = graph.parent;
		float x = graph.x - ((!parent.pivotAsAnchor) ? 0f : (parent.pivotX * parent.width));
		float y = graph.y - ((!parent.pivotAsAnchor) ? 0f : (parent.pivotY * parent.height));
		return parent.TransformPoint(new Vector2(x, y), this._node.parent);
	}

	public Vector2 getXYByBone(Bone bone)
	{
		return this.getXYByBone(bone, this._sa.graph);
	}

	public Vector2 getXYByBone(Bone bone, GGraph node)
	{
		GComponent parent = node.parent;
		float x = node.x - ((!parent.pivotAsAnchor) ? 0f : (parent.pivotX * parent.width)) + bone.WorldX;
		// Spine world y grows upward while FairyGUI y grows downward, so the bone offset is
		// subtracted.
		float y = node.y - ((!parent.pivotAsAnchor) ? 0f : (parent.pivotY * parent.height)) - bone.WorldY;
		return parent.TransformPoint(new Vector2(x, y), this._node.parent);
	}

    public Vector2 getUIXYByBone(Bone bone)
    {
        if (bone == null) {
            return Vector2.zero;
        }
        GObject graph = this._sa.graph;
        GComponent parent = graph.parent;
        float x = graph.x - (parent.pivotAsAnchor ? (parent.pivotX * parent.width) : 0f) + bone.WorldX;
        float y = graph.y - (parent.pivotAsAnchor ? (parent.pivotY * parent.height) : 0f) - bone.WorldY;
        // Maps into _node itself rather than its parent, which gives a point relative to the
        // unit's own component.
        return parent.TransformPoint(new Vector2(x, y), this._node);
    }

	public Vector2 getShootP(int index)
	{
		if (this._shootBones.Count == 0)
		{
			return this._node.xy;
		}
		// Wraps the index around the bones that were found: with three bones, index 4 selects bone
		// 1. A negative index gives a negative remainder, so callers must pass zero or more.
		int boneIndex = index % this._shootBones.Count;
		return this.getXYByBone(this._shootBones[boneIndex]);
	}
}
