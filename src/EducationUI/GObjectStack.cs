/*
 * Defines three static integer fields: HumanNode, GoldDropNode and Max.
 */
namespace EducationUI
{
	internal class GObjectStack
	{
		public static int HumanNode = 0;

		public static int GoldDropNode = 1;

		public static int Max = 2;
	}
}
