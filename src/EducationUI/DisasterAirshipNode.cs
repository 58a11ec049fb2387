/*
 * Shows a one-shot bomb drop. A Spine skeleton named boom is built into saNode at construction,
 * and playMove plays a transition and a boom animation, then removes and disposes the node.
 * contactBox gives the node's bounds, centred on its position, for callers' overlap tests.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using DG.Tweening;
using FairyGUI;
using Facebook.Unity;
namespace EducationUI
{
    public class DisasterAirshipNode : GComponent
    {
        private SkeletonAnimation _sa;

        public GGraph saNode;
        public Transition boomAni;
        public const string URL = "ui://i5c3g3lsnccctadj57";

        #region 业务逻辑
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            
            // Not touchable, so the effect never takes clicks meant for what lies below it.
            touchable = false;

            _sa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("boom", 1f, this.saNode, false);
            
        }
        /// <summary>
        /// Treats xy as the centre: xy (100, 50) with size (40, 20) gives a rect starting at (80,
        /// 40), 40 wide and 20 high.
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
        // 投弹
        public void playMove(TransitionHook callback, bool isSkill)
        {
            // Old hooks are cleared so that a callback from an earlier drop cannot fire again.
            // callback runs when the transition reaches its boomAni label.
            this.boomAni.ClearHooks();
            this.boomAni.SetHook("boomAni", callback);
            // After one play the node removes itself from its parent and is disposed, so it must
            // not be reused.
            this.boomAni.Play(1, 0, ()=>
            {
                this.parent.RemoveChild(this, true);
            });
            if (isSkill)
            {
                _sa.setAnimation("boom2", false);
            }
            else
            {
                _sa.setAnimation("boom1", false);
            }
        }
        #endregion
        /// <summary>
        /// 外部调用创建实例
        /// </summary>
        public static new DisasterAirshipNode CreateInstance()
        {
            return (DisasterAirshipNode)UIPackage.CreateObject("EducationUI", "DisasterAirshipNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            saNode = (GGraph)GetChildAt(1);
            boomAni = GetTransitionAt(0);
        }
    }
}
