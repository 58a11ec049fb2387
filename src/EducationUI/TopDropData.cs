/*
 * Holds one pending gold drop for TopNode: its amount and the time value it is grouped by.
 */
namespace EducationUI
{
	using UnityEngine;
	using DG.Tweening;
	using FairyGUI;
	
	public class TopDropData
	{
		public double gold;
		public int time;
	}
}
