/*
 * Plays an explosion from the disaster12 Spine skeleton and tracks its lifetime. playMove starts
 * the animation and sets the timers, and the owner must feed frame times to updateStatus. canBox
 * marks the early part of the blast that still counts for contact, and isDel marks when the
 * animation has ended.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using DG.Tweening;
using FairyGUI;
using Facebook.Unity;
namespace EducationUI
{
    public class DisasterBoomSaNode : GComponent
    {
        public bool isDel;
        public bool canBox;
        private float _delDelay;
        private float _canBoxDelay;
        private float _curDelay;

        public GGraph saNode;
        public const string URL = "ui://i5c3g3lspndmtadj67";

        #region 业务逻辑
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
        /// <summary>
        /// Time accumulates across calls, and each flag changes once and then stays. For example, a
        /// 2-second animation keeps canBox true until 0.6 s and sets isDel from 2 s on.
        /// </summary>
        public void updateStatus(float dt)
        {
            _curDelay += dt;
            if (_curDelay >= _delDelay)
            {
                isDel = true;
            }
            if (_curDelay >= _canBoxDelay)
            {
                canBox = false;
            }
        }
            
        public void playMove()
        {
            var sa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("disaster12", 1f, this.saNode, false);
            // The duration returned by setAnimation becomes the deletion time, and contact lasts
            // for the first 30 percent of it.
            _delDelay = sa.setAnimation("boom", false);
            _canBoxDelay = _delDelay * 0.3f;
            this.isDel = false;
            this.canBox = true;
        }
        #endregion
        /// <summary>
        /// 外部调用创建实例
        /// </summary>
        public static new DisasterBoomSaNode CreateInstance()
        {
            return (DisasterBoomSaNode)UIPackage.CreateObject("EducationUI", "DisasterBoomSaNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            saNode = (GGraph)GetChildAt(0);
        }
    }
}
