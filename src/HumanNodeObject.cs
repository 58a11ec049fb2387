/*
 * Plays gender-specific movie clip animations for a human unit by prefixing each key with "male"
 * or "female", and hides the node when a death clip finishes playing. The key already carries the
 * prefix when it reaches getMovieClipDuration, so the table keys include it.
 */
using FairyGUI;
using System.Collections.Generic;

public class HumanNodeObject : UnitNodeObject
{
	private string _genderString = "male";

	public static Dictionary<string, float> AnimationDurations = new Dictionary<string, float>
	{
		{
			"malehold",
			61f / 30f
		},
		{
			"femalehold",
			61f / 30f
		},
		{
			"maledead",
			46f / 30f
		},
		{
			"femaledead",
			46f / 30f
		},
		{
			"malerun",
			13f / 30f
		},
		{
			"femalerun",
			13f / 30f
		},
		{
			"maleskilldead",
			46f / 30f
		},
		{
			"femaleskilldead",
			46f / 30f
		}
	};

	/// <summary>
	/// Write-only. Any value other than Gender.Male selects "female". Set it before startWithUnit,
	/// because the death handlers are attached to the clips for the gender current at that moment.
	/// </summary>
	public int gender
	{
		set
		{
			this._genderString = ((value == Gender.Male) ? "male" : "female");
		}
	}

	public override void startWithUnit(Unit unit)
	{
		base.startWithUnit(unit);
		this._node.touchable = false;
		base.getMovieClip(this.getMovieClipKey("dead")).onPlayEnd.Add(new EventCallback0(this.onDeadPlayEndEvent));
		base.getMovieClip(this.getMovieClipKey("skilldead")).onPlayEnd.Add(new EventCallback0(this.onDeadPlayEndEvent));
	}

	public override void stop()
	{
		base.getMovieClip(this.getMovieClipKey("dead")).onPlayEnd.Remove(new EventCallback0(this.onDeadPlayEndEvent));
		base.getMovieClip(this.getMovieClipKey("skilldead")).onPlayEnd.Remove(new EventCallback0(this.onDeadPlayEndEvent));
		base.stop();
	}

	public override string getMovieClipKey(string key)
	{
		return this._genderString + key;
	}

	public override float getMovieClipDuration(string key)
	{
		return HumanNodeObject.AnimationDurations[key];
	}

	private void onDeadPlayEndEvent()
	{
		this._node.visible = false;
	}

	public float playSkillDeadAni()
	{
		return base.playAni("skilldead", false);
	}
}
