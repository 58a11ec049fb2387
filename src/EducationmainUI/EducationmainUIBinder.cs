/*
 * Provides a BindAll entry whose body registers no extension types.
 */
using FairyGUI;

namespace EducationmainUI
{
    public class EducationmainUIBinder
    {
        public static void BindAll()
        {
        }
    }
}
