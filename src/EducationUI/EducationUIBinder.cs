using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// A stateless holder for the one registration method; it keeps no fields.
	/// </summary>
	public class EducationUIBinder
	{
		/// <summary>
		/// Call this before the first UIPackage.CreateObject on EducationUI items. Registration
		/// only affects objects created afterward. An EarnBtn created earlier would be a plain
		/// GButton, and the cast in EarnBtn.CreateInstance would throw InvalidCastException.
		/// </summary>
		public static void BindAll()
		{
			// Each entry pairs a package item URL with the type FairyGUI instantiates for it. The
			// key must be that exact item's id: a mismatched key leaves the item unextended, and
			// typed casts on it fail.
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3ls10bxgtadj4m", typeof(TapTipsNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3ls10rqvtadj68", typeof(JiGuangNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3ls10rqvtadj69", typeof(UFONode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3ls6uoftadj21", typeof(AdPropNode));
			// Passing the class's URL constant keeps this key and the class's declared item id
			// identical by construction. The inline literals on other lines carry no such link.
			UIObjectFactory.SetPackageItemExtension(GoldDropNode.URL, typeof(GoldDropNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3ls6uoftadj26", typeof(MenuNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3ls7xqrtadiwy", typeof(EducationAdapterNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3ls7ziftadj4s", typeof(HumanNode2));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3ls93vqtadj69", typeof(MenuNewGetNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3ls93vqtadj6a", typeof(DisasterGetNewMainNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3ls93vqtadj6b", typeof(DisasterGetNewAdapterNode));
			// EducationGuideNode.CreateInstance casts the created object to EducationGuideNode,
			// which only succeeds once this line has run.
			UIObjectFactory.SetPackageItemExtension(EducationGuideNode.URL, typeof(EducationGuideNode));
			UIObjectFactory.SetPackageItemExtension(EventNode4.URL, typeof(EventNode4));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsb09ptadj2t", typeof(BottomNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsb09ptadj32", typeof(TabBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsb324tadj1e", typeof(LevelNode));
			UIObjectFactory.SetPackageItemExtension(GoldNode.URL, typeof(GoldNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsc9dntadj71", typeof(TrialTitleNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsc9dntadj72", typeof(TrialDescNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lse1wftadj1y", typeof(CoinNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lse1wftadj1z", typeof(CoinShowNode));
			UIObjectFactory.SetPackageItemExtension(FreeNode1.URL, typeof(FreeNode1));
			UIObjectFactory.SetPackageItemExtension(FreeTitleNode1.URL, typeof(FreeTitleNode1));
			UIObjectFactory.SetPackageItemExtension(FreeNode2.URL, typeof(FreeNode2));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsew0stadj0u", typeof(ResourceNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsg0w8tadj5f", typeof(AimNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsgwnt0", typeof(EducationNode));
			UIObjectFactory.SetPackageItemExtension(HouseAdNode.URL, typeof(HouseAdNode));
			UIObjectFactory.SetPackageItemExtension(GemAddNode.URL, typeof(GemAddNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsje0ltadj4l", typeof(TouchEffectNode));
			// EducationWorldNode's ConstructFromXML casts its children to EventNode0 to
			// EventNode4, HouseBtn and TapTipsNode, so those types must also be registered for the
			// world node to build.
			UIObjectFactory.SetPackageItemExtension(EducationWorldNode.URL, typeof(EducationWorldNode));
			UIObjectFactory.SetPackageItemExtension(LevelExpBarNode.URL, typeof(LevelExpBarNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lslv78tadiy3", typeof(LevelUpBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lslv78tadiy4", typeof(TopNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lslv78tadiy9", typeof(MenuScrollBarNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lslv78tadiya", typeof(MenuCellNode));
			// EventNode0 to EventNode4 each cast their first five children to HouseNode, which is
			// registered further down. Because BindAll finishes before any creation, the order of
			// these lines does not matter.
			UIObjectFactory.SetPackageItemExtension(EventNode0.URL, typeof(EventNode0));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsmgrhtadj70", typeof(TrialAniNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsmo68tadixy", typeof(TargetNode));
			UIObjectFactory.SetPackageItemExtension(EventNode2.URL, typeof(EventNode2));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsmui6tadj7g", typeof(DisasterBulletNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsnccctadj56", typeof(DisasterTankNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsnccctadj57", typeof(DisasterAirshipNode));
			UIObjectFactory.SetPackageItemExtension(EventNode3.URL, typeof(EventNode3));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsnx8atadj5a", typeof(BigBombNode));
			UIObjectFactory.SetPackageItemExtension(HouseBtnNode.URL, typeof(HouseBtnNode));
			UIObjectFactory.SetPackageItemExtension(HouseLockNode.URL, typeof(HouseLockNode));
			UIObjectFactory.SetPackageItemExtension(EventNode1.URL, typeof(EventNode1));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsoqmctadj3b", typeof(FallingStoneNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsoqmctadj44", typeof(AdPropNode1));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsoqmctadj46", typeof(HumanNode1));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsoqmctadj4b", typeof(DisasterArrowNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lspndmtadj67", typeof(DisasterBoomSaNode));
			UIObjectFactory.SetPackageItemExtension(GemBtn.URL, typeof(GemBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsq61itadj6k", typeof(UnitCollideNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsq6oqtadj5t", typeof(AlibabaNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsq6oqtadj5u", typeof(HumanNode4));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsq6oqtadj64", typeof(DisasterNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsqcjrtadj77", typeof(LevelInfoNode));
			UIObjectFactory.SetPackageItemExtension(GoldAddNode.URL, typeof(GoldAddNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsqeu3tadj6z", typeof(TrialNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsqkfgtadj6l", typeof(DisasterUINode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lssfcytadj2l", typeof(HouseBtn));
			UIObjectFactory.SetPackageItemExtension(EventRebirthBtn.URL, typeof(EventRebirthBtn));
			// EarnBtn and EventRebirthBtn both expect a FreeNode2 at child index 2, which relies
			// on the FreeNode2 registration above.
			UIObjectFactory.SetPackageItemExtension(EarnBtn.URL, typeof(EarnBtn));
			// HouseNode in turn casts children to TouchEffectNode and HouseBtn, both registered in
			// this method. A single missing registration anywhere in this chain breaks building
			// the world node.
			UIObjectFactory.SetPackageItemExtension(HouseNode.URL, typeof(HouseNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lstj1utadivz", typeof(NoticeInformationNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lstj1utadiw0", typeof(NoticeInfoNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsu4k0tadj4c", typeof(ArrowNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsv5zmtadj7h", typeof(LaserNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsvvp7tadj5c", typeof(LevelUpNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsvw1mtadj7f", typeof(HumanNode3));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsw5drtadj6s", typeof(SignTaskBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lszbjktadj6w", typeof(RankButton));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lszyn2tadj20", typeof(HumanNode0));
		}
	}
}
