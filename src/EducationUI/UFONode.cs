/*
 * Hosts a Spine skeleton in saNode. start creates it once, from one of two assets chosen by
 * event4, and later calls return early. playMove, playStaty and playMoveEnd switch among three
 * animations, with only playStaty looping. They read _sa, which stays null until start has run.
 */
using FairyGUI;
using UnityEngine;
using Spine.Unity;

namespace EducationUI
{
	public partial class UFONode : GComponent
	{
		private SkeletonAnimation _sa;

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
            this.touchable = false;
        }

		public void start(bool event4 = true)
        {
			if(_sa != null)
            {
				return;
            }
			if(event4)
            {
				_sa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph("bigdisaster4", 1, saNode);
            }
			else
            {
				_sa = Spine.Unity.SkeletonAnimation_Init.getSkeletonAnimationGGraph("bigdisaster5", 1, saNode);
            }
        }

		public float playMove()
        {
            return _sa.setAnimation("feidie1", false, 0, 0f);
        }

		public void playStaty()
        {
            _sa.setAnimation("feidie2", true, 0, 0f);
		}

		public float playMoveEnd()
		{
            return _sa.setAnimation("feidie3", false, 0, 0f);
		}
	}
}
