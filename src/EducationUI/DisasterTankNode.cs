/*
 * Plays a one-shot tank animation that forwards the "boomAni" hook to the caller's callback and
 * then removes and disposes the node; contactBox gives its bounds for hit tests.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class DisasterTankNode : GComponent
	{
		public GMovieClip node;
		public Transition boomAni;
		public const string URL = "ui://i5c3g3lsnccctadj56";

        public Rect contactBox {
            get {
                // Treats xy as the centre: xy (100,200) with size (40,20) gives a rect at (80,190)
                // sized 40×20, in the parent's coordinates.
                return new Rect() {
                    position = xy - size * 0.5f,
                    size = size
                };
            }
        }

        public void playMove(TransitionHook callback)
        {
            node.frame = 0;
            node.SetPlaySettings(0, -1, 1, -1);

            boomAni.SetHook("boomAni", callback);
            boomAni.Play(1, 0, () => {
                this.parent.RemoveChild(this, true);
            });
        }

		public static DisasterTankNode CreateInstance()
		{
			return (DisasterTankNode)UIPackage.CreateObject("EducationUI", "DisasterTankNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			node = (GMovieClip)GetChildAt(0);
			boomAni = GetTransitionAt(0);
		}
	}
}
