/*
 * Plain data holder for a menu cell: a cell type plus slots for disaster, event, human and shop
 * product data.
 */
namespace EducationUI
{
	using UnityEngine;
	using DG.Tweening;
	using FairyGUI;

	public class MenuUIData
	{
		public MenuCellNodeType type;
		public DisasterData disasterData;
		public EventData eventData;
		public HumanData humanData;
		public ShopProductConfig shopProductConfig;
	}
}
