/*
 * Binds a human figure component's animation clips and two body marker graphs by index. Each
 * position change is re-raised through positionChangedEvent for listeners.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class HumanNode3 : GComponent, IHumanNode
	{
		public Controller aniStatus;
		public GMovieClip malehold;
		public GMovieClip maledead;
		public GMovieClip malerun;
		public GMovieClip femalehold;
		public GMovieClip femaledead;
		public GMovieClip femalerun;
		public GMovieClip femaleskilldead;
		public GMovieClip maleskilldead;
		public GGraph body1;
		public GGraph body2;
		public const string URL = "ui://i5c3g3lsvw1mtadj7f";

		public event PositionChanged positionChangedEvent;

		protected override void HandlePositionChanged()
		{
			// Calling the base handler first means listeners run after the new position has been
			// applied.
			base.HandlePositionChanged();
			if (positionChangedEvent != null)
			{
				positionChangedEvent();
			}
		}

		public static HumanNode3 CreateInstance()
		{
			return (HumanNode3)UIPackage.CreateObject("EducationUI", "HumanNode3");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Child order expected: male hold, dead, run (0–2), female hold, dead, run (3–5),
			// female skill-dead (6), male skill-dead (7), and body1 and body2 (8 and 9). A
			// different package layout breaks the casts.
			base.ConstructFromXML(xml);

			aniStatus = GetControllerAt(0);
			malehold = (GMovieClip)GetChildAt(0);
			maledead = (GMovieClip)GetChildAt(1);
			malerun = (GMovieClip)GetChildAt(2);
			femalehold = (GMovieClip)GetChildAt(3);
			femaledead = (GMovieClip)GetChildAt(4);
			femalerun = (GMovieClip)GetChildAt(5);
			femaleskilldead = (GMovieClip)GetChildAt(6);
			maleskilldead = (GMovieClip)GetChildAt(7);
			body1 = (GGraph)GetChildAt(8);
			body2 = (GGraph)GetChildAt(9);
		}
	}
}
