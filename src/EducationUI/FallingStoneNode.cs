/*
 * Animates a falling stone that reports its hit area only while it is dangerous. The moveAni
 * transition's "boomEvent" hook starts the explosion clip and opens a contact window, and its
 * "boomEndEvent" hook closes that window. On every frame in between, OnUpdate raises
 * customAniEvent with a rect spanned by the two body marker graphs. When the transition finishes,
 * the stone removes itself from its parent and is disposed.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class FallingStoneNode : GComponent
	{
        /// <summary>
        /// True only between the boomEvent and boomEndEvent hooks; it gates the per-frame contact
        /// event in OnUpdate.
        /// </summary>
        private bool _canContact;

		public GGraph body1;
		public GGraph body2;
		public GImage iconNode;
		public GMovieClip boomAni;
		public Transition moveAni;
		public const string URL = "ui://i5c3g3lsoqmctadj3b";

        public event OnCustomAniAction customAniEvent;

        public virtual Vector2 bodyP1
        {
            get
            {
                return getXYByGGraph(body1);
            }
        }

        public virtual Vector2 bodyP2
        {
            get
            {
                return getXYByGGraph(body2);
            }
        }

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
        /// Converts a marker's local position into the space of its parent's parent, first
        /// subtracting the pivot offset when pivotAsAnchor is set. For example, with width 100,
        /// pivotX 0.5 and graph.x 60, posX becomes 10.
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
			// Must run before the hooks are set, because the base call builds the children through
			// ConstructFromXML and assigns moveAni.
			base.ConstructFromResource();

            moveAni.SetHook("boomEvent", new TransitionHook(callbackEvent));
            moveAni.SetHook("boomEndEvent", new TransitionHook(callbackEndEvent));

            // 暂时默认不可以点击，避免周末影响到其他窗体
            this.touchable = false;
		}
        public override void Dispose()
        {
            base.Dispose();

            // Drops every subscriber so that no handler stays attached after disposal.
            customAniEvent = null;
        }

		protected override void OnUpdate ()
		{
            base.OnUpdate();

            if (_canContact)
            {
                customAniEvent?.Invoke(contactBox);
            }
		}

        public void playMove() {
            moveAni.Play(1, 0, () => {
                this.parent.RemoveChild(this, true);
            });
        }
		private void callbackEvent()
		{
            playBoom();
            _canContact = true;
		}

        private void callbackEndEvent()
        {
            _canContact = false;
		}

		public void playBoom(){
			boomAni.frame = 0;
			boomAni.SetPlaySettings(0, -1, 1, -1);
		}

		public static FallingStoneNode CreateInstance()
		{
			return (FallingStoneNode)UIPackage.CreateObject("EducationUI", "FallingStoneNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			body1 = (GGraph)GetChildAt(0);
			body2 = (GGraph)GetChildAt(1);
			iconNode = (GImage)GetChildAt(2);
			boomAni = (GMovieClip)GetChildAt(3);
			moveAni = GetTransitionAt(0);
		}
	}
}
