/*
 * Plays a one-shot laser transition that calls the caller's callback at its "boomEvent" hook, then
 * removes and disposes the node. playBoom replays the explosion clip, and contactBox covers the
 * area between the two body markers.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class LaserNode : GComponent
	{
		public GMovieClip boomAni1;
		public GImage iconNode;
		public GGraph body1;
		public GGraph body2;
		public Transition moveAni1;
		public const string URL = "ui://i5c3g3lsv5zmtadj7h";

		public virtual Vector2 bodyP1
		{
			get
			{
				return getXYByGGraph(this.body1);
			}
		}

		public virtual Vector2 bodyP2
		{
			get
			{
				return getXYByGGraph(this.body2);
			}
		}

		/// <summary>
		/// Taking min and max per axis gives a valid rect in any marker order: markers at (30,5)
		/// and (70,45) span x 30..70 and y 5..45.
		/// </summary>
		public Rect contactBox {
			get {
				Vector2 bodyP1 = this.bodyP1;
                Vector2 bodyP2 = this.bodyP2;

				return new Rect()
				{
					xMin = Mathf.Min(bodyP1.x, bodyP2.x),
					xMax = Mathf.Max(bodyP1.x, bodyP2.x),
					yMin = Mathf.Min(bodyP1.y, bodyP2.y),
					yMax = Mathf.Max(bodyP1.y, bodyP2.y)
				};
			}
		}

		/// <summary>
		/// Removes the pivot offset when pivotAsAnchor is set, then converts the marker position
		/// into its grandparent's coordinate space.
		/// </summary>
		public Vector2 getXYByGGraph(GGraph graph)
		{
			GComponent parent = graph.parent;

			float posX = graph.x - (parent.pivotAsAnchor ? parent.pivotX * parent.width : 0);
			float posY = graph.y - (parent.pivotAsAnchor ? parent.pivotY * parent.height : 0);

			return parent.TransformPoint(
				new Vector2(posX, posY),
				parent.parent); //我们取坐标的时候，pivotAsAnchor的参考点是做过偏移的，所以这里要做相应的偏移
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			// Input is turned off from construction, so the laser receives no touches.
			this.touchable = false;
		}
		public void playMove(TransitionHook callback){
			Transition move = this.moveAni1;
			move.SetHook("boomEvent", callback);
			move.Play(1, 0, () => {
				this.parent.RemoveChild(this, true);
			});
        }
		/// <summary>
		/// Resetting to frame 0 with settings (0, -1, 1, -1) plays the clip once, from its first
		/// frame to its last.
		/// </summary>
		public void playBoom(){
			GMovieClip aniNode = this.boomAni1;
			aniNode.frame = 0;
			aniNode.SetPlaySettings(0, -1, 1, -1);
		}

		public static LaserNode CreateInstance()
		{
			return (LaserNode)UIPackage.CreateObject("EducationUI", "LaserNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			boomAni1 = (GMovieClip)GetChildAt(0);
			iconNode = (GImage)GetChildAt(1);
			body1 = (GGraph)GetChildAt(2);
			body2 = (GGraph)GetChildAt(3);
			moveAni1 = GetTransitionAt(0);
		}
	}
}
