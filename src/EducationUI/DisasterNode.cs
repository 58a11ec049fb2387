/*
 * Binds a disaster marker component's controller and children by index and re-raises its own
 * position changes through positionChangedEvent. It also lets callers drive the child uiNode's
 * buff page and position.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class DisasterNode : GComponent, IDisasterNode
	{
		public Controller aniStatus;
		public GGraph bg;
		public GGraph backGraph;
		public GGraph saGraph;
		public TouchEffectNode touchEffectNode;
		public DisasterUINode uiNode;
		public const string URL = "ui://i5c3g3lsq6oqtadj64";

        public event PositionChanged positionChangedEvent;

        protected override void HandlePositionChanged ()
        {
            base.HandlePositionChanged ();
            if (positionChangedEvent != null)
            {
                positionChangedEvent ();
            }
        }
		/// <summary>
		/// Sets the buff controller page directly from the enum's integer value, so BuffType values
		/// must line up with the page order of buffStatus.
		/// </summary>
		public void UpdateBuffUI(BuffType type)
        {
            uiNode.buffStatus.selectedIndex = (int)type;
        }

        public void UpdateUIP(Vector2 xy)
        {
            // While buffStatus is on page 0 the position is ignored, so uiNode keeps its last
            // position until a nonzero buff page is selected.
            if (uiNode.buffStatus.selectedIndex == 0)
            {
                return;
            }
            uiNode.xy = xy;
        }

		public static DisasterNode CreateInstance()
		{
			return (DisasterNode)UIPackage.CreateObject("EducationUI", "DisasterNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			aniStatus = GetControllerAt(0);
			bg = (GGraph)GetChildAt(0);
			backGraph = (GGraph)GetChildAt(1);
			saGraph = (GGraph)GetChildAt(2);
			touchEffectNode = (TouchEffectNode)GetChildAt(3);
			uiNode = (DisasterUINode)GetChildAt(4);
		}
	}
}
