using UnityEngine;

namespace EducationUI
{
	/// <summary>
	/// The node of a disaster unit: it reports moves and shows the buff icon at a point.
	/// </summary>
	public interface IDisasterNode
	{
		event PositionChanged positionChangedEvent;

		void UpdateUIP(Vector2 xy);

		void UpdateBuffUI(BuffType type);
	}
}
