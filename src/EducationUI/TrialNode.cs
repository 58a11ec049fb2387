/*
 * Shows the current trial from EducationNode.Instance.mainData.trialGroup. reloadView sets the
 * title, gem reward and status pages, then fills the description while the group is in Stay or a
 * countdown while in Cooldown. updateDescNodeView lays out the description labels and runAni
 * pulses whichever progress label is showing. getRewardAni shows the gem amount, flies ten gem
 * icons from the animation node to the top bar's gem node and plays the two reward transitions one
 * after another.
 */
namespace EducationUI
{
	using FairyGUI;
	using DG.Tweening;
	using UnityEngine;

	public partial class TrialNode : GComponent
	{
		/// <summary>
		/// Set while a pulse runs so runAni ignores repeat calls; cleared on completion unless the
		/// node has been disposed.
		/// </summary>
		private bool _isPlaying;

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
		}

        public void reloadView()
        {
			EducationData mainData = EducationNode.Instance.mainData;
			// Shows completeCount + 1, so with 2 trials completed the title numbers trial 3.
			titleNode.titleLabel.text = string.Format(
				Common.LocalizedStringForKey("试炼{0}"), 
				mainData.trialGroup.completeCount + 1
			);
			titleNode.titleLabel1.text = titleNode.titleLabel.text;
			// A FairyGUI rich-text img tag puts a package icon before the gem count, giving
			// "(icon+N)".
			titleNode.gemLabel.text = string.Format(
				"({0}+{1})", 
				"<img src = 'ui://i5c3g3lsf0pitadiyh'/>", 
				mainData.trialGroup.trialData.config.gem
			);
			// The status value is used directly as a page index on both controllers, so page order
			// must match the status values.
			status.selectedIndex = mainData.trialGroup.status;
			titleNode.status.selectedIndex = mainData.trialGroup.status;
			if(mainData.trialGroup.status == TrialGroupStatus.Stay)
            {
				descNode.descLabel2.text = string.Format(
					"({0})",
					mainData.trialGroup.trialData.processString
				);
				// tempLabel2 and descLabel3 get the same progress text; updateDescNodeView decides
				// which label shows.
				descNode.tempLabel2.text = descNode.descLabel2.text;
				descNode.descLabel3.text = descNode.descLabel2.text;
				if(mainData.trialGroup.trialData.config.type == TrialType.KillHuman)
                {
					descNode.descLabel1.text = Common.LocalizedStringForKey(mainData.trialGroup.trialData.config.name);
                }
				else if( mainData.trialGroup.trialData.config.type == TrialType.UseDisasterSkill 
					|| mainData.trialGroup.trialData.config.type == TrialType.DisasterKillHuman)
                {
					// The disaster's localized title is found by id and formatted into the trial
					// name; if no disaster matches, an empty string is inserted.
					int trialDisaterId = mainData.trialGroup.trialData.disasterId;
					string disasterName = string.Empty;
					foreach(DisasterData dData in mainData.disasterDatas)
					{
						if(dData.id == trialDisaterId)
						{
							disasterName = Common.LocalizedStringForKey(dData.objectConfig.Title);
							break;
						}
					}
					descNode.descLabel1.text = string.Format(
						Common.LocalizedStringForKey(mainData.trialGroup.trialData.config.name),
						disasterName
					);
                }
				else
                {
					descNode.descLabel1.text = Common.LocalizedStringForKey(mainData.trialGroup.trialData.config.name);
				}
				// Layout and pulse run only in Stay; Cooldown updates just timeLabel.
				updateDescNodeView();
				runAni();
            }
			else if(mainData.trialGroup.status == TrialGroupStatus.Cooldown)
            {
				timeLabel.text = string.Format(
					Common.LocalizedStringForKey("开启时间:{0}"),
					DateTimeFormatter.Default.GetFormatString(mainData.trialGroup.remainTime)
				);
            }
        }

		/// <summary>
		/// Labels start at their slot widths, then shrink to the text width measured through the
		/// temp labels. Too wide progress text takes the space left after a 4px gap if it fits,
		/// or else moves to descLabel3. The pair is then centred: width 300 with labels of 100
		/// and 80 gives startX 60 and the second label at x 164.
		/// </summary>
		private void updateDescNodeView()
        {
			// Widths reset to the slot widths on every call, so shrinking from an earlier call
			// does not carry over.
			descNode.descLabel1.width = descNode.tempNode1.width;
			descNode.descLabel2.width = descNode.tempNode2.width;
			descNode.descLabel2.visible = true;
			descNode.descLabel3.visible = false;

			descNode.tempLabel1.text = descNode.descLabel1.text;
			if(descNode.tempLabel1.width <= descNode.descLabel1.width)
            {
				descNode.descLabel1.width = descNode.tempLabel1.width;
            }

			if(descNode.tempLabel2.width <= descNode.descLabel2.width)
            {
				descNode.descLabel2.width = descNode.tempLabel2.width;
            }
			else if((descNode.descLabel1.width + 4 + descNode.tempLabel2.width) <= descNode.width)
            {
				descNode.descLabel2.width = descNode.width - descNode.descLabel1.width - 4;
            }
			else
            {
				descNode.descLabel2.visible = false;
				descNode.descLabel3.visible = true;
            }

			GTextField showDescLabel = descNode.descLabel3.visible 
			? descNode.descLabel3 
			: descNode.descLabel2;
			float startX = (descNode.width  - (descNode.descLabel1.width + showDescLabel.width)) / 2f;
			descNode.descLabel1.x = startX;
			showDescLabel.x = startX + 4 + descNode.descLabel1.width; 
		}

		/// <summary>
		/// Scales to 1.15 in 0.1 s and back to 1 in about 0.133 s.
		/// </summary>
		public void runAni()
        {
			if(_isPlaying)
            {
				return;
            }
			_isPlaying = true;
			if(descNode.descLabel2.visible)
            {
				Sequence sequence = FairyGUIAction.CreateSequence(descNode.descLabel2);
				sequence.Append(GObjectConvert.DoTweenScale(descNode.descLabel2, Vector2.one * 1.15f, 0.1f));
				sequence.Append(GObjectConvert.DoTweenScale(descNode.descLabel2, Vector2.one * 1f, 0.1f * 4f/3f));
				sequence.OnComplete(() => {
					if(!isDisposed)
					{
						_isPlaying = false;
					}
				});
            }
			else if(descNode.descLabel3.visible)
            {
				Sequence sequence = FairyGUIAction.CreateSequence(descNode.descLabel3);
				sequence.Append(GObjectConvert.DoTweenScale(descNode.descLabel3, Vector2.one * 1.15f, 0.1f));
				sequence.Append(GObjectConvert.DoTweenScale(descNode.descLabel3, Vector2.one * 1f, 0.1f * 4f/3f));
				sequence.OnComplete(() => {
					if(!isDisposed)
					{
						_isPlaying = false;
					}
				});
            }
        }

		public void getRewardAni(double gem)
		{
			aniNode.gemLabel.text = string.Format("+{0}", gem);
			runGemAni(aniNode);
			// ani plays once with no delay and starts showAni from its completion callback, so the
			// two run in sequence.
			ani.Play(1, 0, () => {
				showAni.Play();
			});
		}

		/// <summary>
		/// Start points are drawn by toCCRandom01 within a box of obj's size centred on obj.xy in
		/// GRoot space: obj at (200, 300) with size (100, 40) gives x bounds 150 to 250 and y
		/// bounds 280 to 320.
		/// </summary>
		public void runGemAni(GObject obj)
        {
			int maxMinerals = 10;

			ObjectConfig objectConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("resource", 2);
			
			GGraph iconNode = EducationNode.Instance.topNode.gemNode.iconNode;
            // Both points are converted to GRoot coordinates so the locus animation works in one
            // space whatever the parents are.
            Vector2 endPointInGRoot = iconNode.parent.TransformPoint(iconNode.xy + iconNode.size * 0.5f, GRoot.inst);
			
			Vector2 originalPointOfClick = obj.parent.TransformPoint(obj.xy, GRoot.inst);
			Vector2 sizeSE = obj.size;

			float stx = originalPointOfClick.x - sizeSE.x * 0.5f;
			float enx = originalPointOfClick.x + sizeSE.x * 0.5f;
			float sty = originalPointOfClick.y - sizeSE.y * 0.5f;
			float eny = originalPointOfClick.y + sizeSE.y * 0.5f;
			for (int j = 0; j < maxMinerals; j++)
			{
				Vector2 startXY = new Vector2(
					FloatConvert.toCCRandom01(enx - stx) + stx, 
					FloatConvert.toCCRandom01(eny - sty) + sty
				);
				Global.Instance.SetLocusAnimation(startXY, endPointInGRoot, objectConfig, true, false, 1f, "locus2");
			}
		}
	}
}
