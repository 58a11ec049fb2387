/*
 * Polls a check callback about once per second until a guide is complete. It posts a notification
 * when the check passes, no guide is running, and the guide is still incomplete.
 */
using GameLib.NotificationCenter;

namespace EducationUI
{
	public class EducationGuideObject
	{
		private float _delay = 1f;
	
		private float _currentDelay;
	
		private bool _complete;
	
		private int _guideId;
	
		private string _checkNotification;

		public event OnEducationGuideCheck checkAction;

		public void start(int guideId, string checkNotification, OnEducationGuideCheck resultCallback = null)
		{
			this._guideId = guideId;
			this._checkNotification = checkNotification;
			this._complete = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(this._guideId);
			if (resultCallback != null)
			{
				this.checkAction += resultCallback;
			}
		}

		public void stop()
		{
			this._checkNotification = null;
			this.checkAction = null;
		}

		public void update(float dt)
		{
			if (this._complete)
			{
				return;
			}
			this._currentDelay += dt;
			if (this._currentDelay < this._delay)
			{
				return;
			}
			// With the 1-second delay and a dt of 0.4 per call, the check runs on every third
			// call.
			this._currentDelay = 0f;
			bool flag = false;
			if (this.checkAction != null)
			{
				this.checkAction(ref flag);
			}
			if (flag)
			{
				if (DataHandler<GuideDataHandler>.Instance.IsGuiding)
				{
					return;
				}
				this._complete = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(this._guideId);
				if (this._complete)
				{
					return;
				}
				// The post repeats on later checks for as long as these conditions still hold.
				NotificationCenter.Default.Post(this._checkNotification, null, null, false);
			}
		}
	}
}
