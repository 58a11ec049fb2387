/*
 * Represents an arrow effect whose index picks one of five move transitions and the matching
 * explosion clip. playMove runs the chosen transition once and forwards its boomEvent hook to the
 * caller. When the transition ends, the node removes and disposes itself. contactBox turns the two
 * body marker graphs into an axis-aligned rectangle in the coordinates of this node's parent.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EducationUI
{
	public class ArrowNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsu4k0tadj4c";

		public int index;

		public GMovieClip boomAni1;

		public GMovieClip boomAni2;

		public GMovieClip boomAni3;

		public GMovieClip boomAni4;

		public GMovieClip boomAni5;

		public GImage iconNode;

		public GGraph body1;

		public GGraph body2;

		public Transition moveAni1;

		public Transition moveAni2;

		public Transition moveAni3;

		public Transition moveAni4;

		public Transition moveAni5;

		public virtual Vector2 bodyP1
		{
			get
			{
				return this.getXYByGGraph(this.body1);
			}
		}

		public virtual Vector2 bodyP2
		{
			get
			{
				return this.getXYByGGraph(this.body2);
			}
		}

		public Rect contactBox
		{
			get
			{
				Vector2 vector = this.bodyP1;
				Vector2 vector2 = this.bodyP2;
				// Min and max keep the rectangle valid whichever marker lies further left or up:
				// p1 (10,40) and p2 (30,20) give x from 10 to 30 and y from 20 to 40.
				return new Rect
				{
					xMin = Mathf.Min(vector.x, vector2.x),
					xMax = Mathf.Max(vector.x, vector2.x),
					yMin = Mathf.Min(vector.y, vector2.y),
					yMax = Mathf.Max(vector.y, vector2.y)
				};
			}
		}

		public Vector2 getXYByGGraph(GGraph graph)
		{
			GComponent parent = graph.parent;
			// When the parent's pivot acts as an anchor, pivot times size is subtracted from the
			// local position before it is transformed into the grandparent's space.
			float x = graph.x - ((!parent.pivotAsAnchor) ? 0f : (parent.pivotX * parent.width));
			float y = graph.y - ((!parent.pivotAsAnchor) ? 0f : (parent.pivotY * parent.height));
			Vector2 result = parent.TransformPoint(new Vector2(x, y), parent.parent);
			return result;
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			this.touchable = false;
		}

		public void playMove(TransitionHook callback)
		{
			Transition transition = base.GetTransitionAt(this.index);
			transition.SetHook("boomEvent", callback);
			transition.Play(1, 0f, delegate()
			{
				this.parent.RemoveChild(this, true);
			});
		}

		public void playBoom()
		{
			// Index 2 selects the child named boomAni3; the clip is rewound and played once
			// through to its last frame.
			GMovieClip child = (GMovieClip)base.GetChild("boomAni" + (this.index + 1));
			child.frame = 0;
			child.SetPlaySettings(0, -1, 1, -1);
		}

		public static ArrowNode CreateInstance()
		{
			return (ArrowNode)UIPackage.CreateObject("EducationUI", "ArrowNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			this.boomAni1 = (GMovieClip)base.GetChildAt(0);
			this.boomAni2 = (GMovieClip)base.GetChildAt(1);
			this.boomAni3 = (GMovieClip)base.GetChildAt(2);
			this.boomAni4 = (GMovieClip)base.GetChildAt(3);
			this.boomAni5 = (GMovieClip)base.GetChildAt(4);
			this.iconNode = (GImage)base.GetChildAt(5);
			this.body1 = (GGraph)base.GetChildAt(6);
			this.body2 = (GGraph)base.GetChildAt(7);
			this.moveAni1 = base.GetTransitionAt(0);
			this.moveAni2 = base.GetTransitionAt(1);
			this.moveAni3 = base.GetTransitionAt(2);
			this.moveAni4 = base.GetTransitionAt(3);
			this.moveAni5 = base.GetTransitionAt(4);
		}
	}
}
