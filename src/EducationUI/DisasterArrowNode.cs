/*
 * Arrow sprite made of two images bound by child position in ConstructFromXML. contactBox gives
 * its bounds, centred on xy, for callers' overlap tests.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using DG.Tweening;
using FairyGUI;
using Facebook.Unity;
namespace EducationUI
{
    public class DisasterArrowNode : GComponent
    {
        public GImage node1;
        public GImage node2;
        public const string URL = "ui://i5c3g3lsoqmctadj4b";

        #region 业务逻辑
        /// <summary>
        /// Builds a rect whose position is xy minus half the size, so xy (60, 60) with size (20,
        /// 10) starts at (50, 55).
        /// </summary>
        public Rect contactBox
        {
            get
            {
                return new Rect()
                {
                    position = this.xy - this.size * 0.5f,
                    size = this.size
                };
            }
        }
        #endregion
        /// <summary>
        /// 外部调用创建实例
        /// </summary>
        public static new DisasterArrowNode CreateInstance()
        {
            return (DisasterArrowNode)UIPackage.CreateObject("EducationUI", "DisasterArrowNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            node1 = (GImage)GetChildAt(0);
            node2 = (GImage)GetChildAt(1);
        }
    }
}
