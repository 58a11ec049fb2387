/*
 * Represents a bomb effect that moves along a single transition and reports its contact rectangle
 * while the blast is live. The transition's boomEvent hook starts the explosion clip and opens the
 * contact window, and boomEndEvent closes it. While the window is open, each OnUpdate raises
 * customAniEvent with the rectangle spanned by the two body markers. When the transition finishes,
 * the node removes and disposes itself.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EducationUI
{
	public class BigBombNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsnx8atadj5a";

		private bool _canContact;

		public GGraph body1;

		public GGraph body2;

		public GMovieClip boomAni;

		public GImage iconNode;

		public Transition moveAni;

		public event OnCustomAniAction customAniEvent;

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
			float x = graph.x - ((!parent.pivotAsAnchor) ? 0f : (parent.pivotX * parent.width));
			float y = graph.y - ((!parent.pivotAsAnchor) ? 0f : (parent.pivotY * parent.height));
			Vector2 result = parent.TransformPoint(new Vector2(x, y), parent.parent);
			return result;
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			// Hooks are attached here, after base construction has bound moveAni from the
			// resource.
			this.moveAni.SetHook("boomEvent", new TransitionHook(this.callbackEvent));
			this.moveAni.SetHook("boomEndEvent", new TransitionHook(this.callbackEndEvent));
			this.touchable = false;
		}

		public override void Dispose()
		{
			base.Dispose();
			// Clearing the event after disposal drops the references to any subscribers.
			this.customAniEvent = null;
		}

		protected override void OnUpdate()
		{
			base.OnUpdate();
			// Outside the span between the two transition hooks no contact is reported, so
			// listeners see the box only during the blast.
			if (!this._canContact)
			{
				return;
			}
			if (this.customAniEvent != null)
			{
				this.customAniEvent(this.contactBox);
			}
		}

		public void playMove()
		{
			this.moveAni.Play(1, 0f, delegate()
			{
				this.parent.RemoveChild(this, true);
			});
		}

		public void playBoom()
		{
			this.boomAni.frame = 0;
			this.boomAni.SetPlaySettings(0, -1, 1, -1);
		}

		private void callbackEvent()
		{
			this.playBoom();
			this._canContact = true;
		}

		private void callbackEndEvent()
		{
			this._canContact = false;
		}

		public static BigBombNode CreateInstance()
		{
			return (BigBombNode)UIPackage.CreateObject("EducationUI", "BigBombNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			// Children are bound by position, so the resource must keep this child order.
			this.body1 = (GGraph)base.GetChildAt(0);
			this.body2 = (GGraph)base.GetChildAt(1);
			this.boomAni = (GMovieClip)base.GetChildAt(2);
			this.iconNode = (GImage)base.GetChildAt(3);
			this.moveAni = base.GetTransitionAt(0);
		}
	}
}
