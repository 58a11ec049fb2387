/*
 * Bullet sprite made of two images bound by child position in ConstructFromXML. contactBox gives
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
    public class DisasterBulletNode : GComponent
    {
        public GImage node1;
        public GImage node2;
        public const string URL = "ui://i5c3g3lsmui6tadj7g";

        #region 业务逻辑
        /// <summary>
        /// Builds a rect whose position is xy minus half the size, so xy (30, 30) with size (8, 4)
        /// starts at (26, 28).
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
        public static new DisasterBulletNode CreateInstance()
        {
            return (DisasterBulletNode)UIPackage.CreateObject("EducationUI", "DisasterBulletNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            node1 = (GImage)GetChildAt(0);
            node2 = (GImage)GetChildAt(1);
        }
    }
}
