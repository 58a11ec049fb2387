/*
 * Drives a skeleton-animated disaster unit whose animations are chosen by the disaster's id. The
 * class reports the Sa type, so the base UnitNodeObject reads positions from skeleton bones and
 * plays animations through the skeleton. Each logical key such as "hold" first gets extraAniString
 * appended and is then looked up for the current id in SaAnimationKeys; AnimationDurations gives
 * lengths for the movie clip path. startWithUnit must run before any lookup, because it takes
 * disasterData from the Disaster unit, and stop clears it again.
 */
using FairyGUI;
using Spine;
using System.Collections.Generic;
using UnityEngine;

public class DisasterNodeObject : UnitNodeObject
{
    /// <summary>
    /// Durations keyed first by disaster id, matched against disasterData.id, and then by animation
    /// key with any suffix included, as returned by getMovieClipDuration. Most values are written
    /// as a frame count over 30, so 25f / 30f is about 0.833 and 81f / 30f is 2.7; a few are
    /// written directly as decimals. The key sets differ by id: id 5 uses holdPrepare and holdOver,
    /// ids 12 to 15 use holdPrepareSkill and holdOverSkill, and ids 2, 4, 7 and 8 list only hold
    /// and holdSkill. A key an id lacks throws KeyNotFoundException.
    /// </summary>
    public static Dictionary<int, Dictionary<string, float>> AnimationDurations = new Dictionary<int, Dictionary<string, float>>
    {
        {
            1,
            new Dictionary<string, float>
            {
                {
                    "hold",
                    25f / 30f
                },
                {
                    "appearSkill",
                    22f / 30f
                },
                {
                    "holdSkill",
                    17f / 30f
                }
            }
        },
        {
            2,
            new Dictionary<string, float>
            {
                {
                    "hold",
                    25f / 30f
                },
                {
                    "holdSkill",
                    25f / 30f
                },
            }
        },
        {
            3,
            new Dictionary<string, float>
            {
                {
                    "hold",
                    31f / 30f
                },
                {
                    "appearSkill",
                    21f / 30f
                },
                {
                    "disappearSkill",
                    21f / 30f
                },
                {
                    "holdSkill",
                    31f / 30f
                }
            }
        },
        {
            4,
            new Dictionary<string, float>
            {
                {
                    "hold",
                    21f / 30f
                },
                {
                    "holdSkill",
                    21f / 30f
                },
            }
        },
        {
            5,
            new Dictionary<string, float>
            {
                {
                    "hold",
                    12f / 30f
                },
                {
                    "holdSkill",
                    17f / 30f
                },
                {
                    "holdPrepare",
                    4f / 30f
                },
                {
                    "holdOver",
                    25f / 30f
                },
            }
        },
        {
            6,
            new Dictionary<string, float>
            {
                {
                    "hold",
                    81f / 30f
                },
                {
                    "appearSkill",
                    21f / 30f
                },
                {
                    "disappearSkill",
                    21f / 30f
                },
                {
                    "holdSkill",
                    71f / 30f
                }
            }
        },
        {
            7,
            new Dictionary<string, float>
            {
                {
                    "hold",
                    37f / 30f
                },
                {
                    "holdSkill",
                    37f / 30f
                },
            }
        },
        {
            8,
            new Dictionary<string, float>
            {
                {
                    "hold",
                    33f / 30f
                },
                {
                    "holdSkill",
                    25f / 30f
                },
            }
        },
        {
            9,
            new Dictionary<string, float>
            {
                {
                    "hold",
                    41f / 30f
                },
                {
                    "appearSkill",
                    21f / 30f
                },
                {
                    "disappearSkill",
                    21f / 30f
                },
                {
                    "holdSkill",
                    41f / 30f
                }
            }
        },
        {
            10,
            new Dictionary<string, float>
            {
                {
                    "hold",
                    1.367f
                },
                {
                    "appearSkill",
                    12f / 30f
                },
                {
                    "holdSkill",
                    1.367f
                },
                {
                    "disappearSkill",
                    15f / 30f
                }
            }
        },
        {
            11,
            new Dictionary<string, float>
            {
                {
                    "hold",
                    60f / 30f
                },
                {
                    "appearSkill",
                    0.567f
                },
                {
                    "disappearSkill",
                    1.167f
                },
                {
                    "holdSkill",
                    30f / 30f
                }
            }
        },
        {
            12,
            new Dictionary<string, float>
            {
                {
                    "hold",
                    60f / 30f
                },
                {
                    "holdPrepareSkill",
                    0.567f
                },
                {
                    "holdOverSkill",
                    1.167f
                },
                {
                    "holdSkill",
                    30f / 30f
                }
            }
        },
        {
            13,
            new Dictionary<string, float>
            {
                {
                    "hold",
                    60f / 30f
                },
                {
                    "holdPrepareSkill",
                    0.567f
                },
                {
                    "holdOverSkill",
                    1.167f
                },
                {
                    "holdSkill",
                    30f / 30f
                }
            }
        },
        {
            14,
            new Dictionary<string, float>
            {
                {
                    "hold",
                    60f / 30f
                },
                {
                    "holdPrepareSkill",
                    0.567f
                },
                {
                    "holdOverSkill",
                    1.167f
                },
                {
                    "holdSkill",
                    30f / 30f
                }
            }
        },
        {
            15,
            new Dictionary<string, float>
            {
                {
                    "hold",
                    60f / 30f
                },
                {
                    "holdPrepareSkill",
                    0.567f
                },
                {
                    "holdOverSkill",
                    1.167f
                },
                {
                    "holdSkill",
                    30f / 30f
                }
            }
        },
    };

    /// <summary>
    /// Maps each disaster id and suffixed animation key to the skeleton animation name that the
    /// base playAni hands to the skeleton. Several keys may share one name: id 2 plays the same
    /// name for "hold" and "holdSkill". Lookups go through getSaAnimationKey. With an empty
    /// extraAniString, playHoldAni on id 4 asks for "hold" and gets "chariot1"; with extraAniString
    /// set to "Skill", the same call asks for "holdSkill" and gets "chariot2". The key sets are not
    /// the same as those in AnimationDurations for every id, so check each table separately when
    /// adding a key.
    /// </summary>
    public static Dictionary<int, Dictionary<string, string>> SaAnimationKeys = new Dictionary<int, Dictionary<string, string>>
    {
        {
            1,
            new Dictionary<string, string>
            {
                {
                    "hold",
                    "mengma1"
                },
                {
                    "appearSkill",
                    "mengma2-1"
                },
                {
                    "holdSkill",
                    "mengma2-2"
                }
            }
        },
        {
            2,
            new Dictionary<string, string>
            {
                {
                    "hold",
                    "wind1"
                },
                {
                    "holdSkill",
                    "wind1"
                },
            }
        },
        {
            3,
            new Dictionary<string, string>
            {
                {
                    "hold",
                    "leiyun1"
                },
                {
                    "appearSkill",
                    "leiyun2-appear"
                },
                {
                    "disappearSkill",
                    "leiyun2-disappear"
                },
                {
                    "holdSkill",
                    "leiyun2-hold"
                }
            }
        },
        {
            4,
            new Dictionary<string, string>
            {
                {
                    "hold",
                    "chariot1"
                },
                {
                    "holdSkill",
                    "chariot2"
                }
            }
        },
        {
            5,
            new Dictionary<string, string>
            {
                {
                    "hold",
                    "zombie1-2"
                },
                {
                    "holdSkill",
                    "zombie2"
                },
                {
                    "holdPrepare",
                    "zombie1-1"
                },
                {
                    "holdOver",
                    "zombie1-3"
                }
            }
        },
        {
            6,
            new Dictionary<string, string>
            {
                {
                    "hold",
                    "dragon1"
                },
                {
                    "appearSkill",
                    "dragon2-appear"
                },
                {
                    "disappearSkill",
                    "dragon2-disappear"
                },
                {
                    "holdSkill",
                    "dragon2-hold"
                }
            }
        },
        {
            7,
            new Dictionary<string, string>
            {
                {
                    "hold",
                    "hold"
                },
                {
                    "holdSkill",
                    "skill"
                }
            }
        },
        {
            8,
            new Dictionary<string, string>
            {
                {
                    "hold",
                    "hold"
                },
                {
                    "holdSkill",
                    "skill"
                },
            }
        },
        {
            9,
            new Dictionary<string, string>
            {
                {
                    "hold",
                    "feiting1"
                },
                {
                    "appearSkill",
                    "feiting2-appear"
                },
                {
                    "disappearSkill",
                    "feiting2-disappear"
                },
                {
                    "holdSkill",
                    "feiting2-hold"
                }
            }
        },
        {
            10,
            new Dictionary<string, string>
            {
                {
                    "hold",
                    "blackhole1"
                },
                {
                    "appearSkill",
                    "blackhole2-1"
                },
                {
                    "holdSkill",
                    "blackhole2-2"
                },
                {
                    "disappearSkill",
                    "blackhole2-3"
                }
            }
        },
        {
            11,
            new Dictionary<string, string>
            {
                {
                    "hold",
                    "apaqi1"
                },
                {
                    "appearSkill",
                    "apaqi2-1"
                },
                {
                    "disappearSkill",
                    "apaqi2-3"
                },
                {
                    "holdSkill",
                    "apaqi2-2"
                }
            }
        },
        {
            12,
            new Dictionary<string, string>
            {
                {
                    "hold",
                    "gesila1"
                },
                {
                    "holdPrepareSkill",
                    "gesila2-1"
                },
                {
                    "holdSkill",
                    "gesila2-2"
                },
                {
                    "holdOverSkill",
                    "gesila2-3"
                }
            }
        },
        {
            13,
            new Dictionary<string, string>
            {
                {
                    "hold",
                    "motor1"
                },
                {
                    "holdPrepareSkill",
                    "motor2-1"
                },
                {
                    "holdSkill",
                    "motor2-2"
                },
                {
                    "holdOverSkill",
                    "motor2-3"
                }
            }
        },
        {
            14,
            new Dictionary<string, string>
            {
                {
                    "hold",
                    "bazhua1"
                },
                {
                    "holdPrepareSkill",
                    "bazhua2-1"
                },
                {
                    "holdSkill",
                    "bazhua2-2"
                },
                {
                    "holdOverSkill",
                    "bazhua2-3"
                }
            }
        },
        {
            15,
            new Dictionary<string, string>
            {
                {
                    "hold",
                    "hlod"
                },
                {
                    "disappearSkill",
                    "atk"
                }
            }
        },
    };

    /// <summary>
    /// Set from the Disaster unit in startWithUnit and nulled in stop. Its id selects the row in
    /// both tables, so the lookups below throw NullReferenceException if they are called outside
    /// that window.
    /// </summary>
    public DisasterData disasterData;

    /// <summary>
    /// Suffix appended to every logical key before lookup in getMovieClipKey and getSaAnimationKey.
    /// startWithUnit resets it to empty. Once other code sets it, it applies to every later
    /// animation call until changed: for example, "Skill" turns "appear" into "appearSkill".
    /// </summary>
    public string extraAniString;

    /// <summary>
    /// Returning Sa sends every type switch in the base class down the skeleton branch. Body,
    /// touch, size and UI points come from bones, and playback goes through the skeleton instead of
    /// GGraph children and the aniStatus controller.
    /// </summary>
    public override UnitNodeObjectType type
	{
		get
		{
			return UnitNodeObjectType.Sa;
		}
	}

	/// <summary>
	/// Seven candidate shoot bone names. The base startWithNode keeps, in this order, only those
	/// the skeleton actually has, so getShootP cycles through the ones it found. A new array is
	/// built on each get.
	/// </summary>
	public override string[] shootBoneStrings
	{
		get
		{
			return new string[]
			{
				"shoot",
				"shoot1",
				"shoot2",
				"shoot3",
				"shoot4",
				"shoot5",
				"shoot6"
			};
		}
	}

    public override void startWithUnit(Unit unit)
    {
        // Runs first because it stores unit, which the cast below reads, and it also binds the
        // node, bones and shoot list. The cast throws InvalidCastException if the unit is not a
        // Disaster.
        base.startWithUnit(unit);
        disasterData = ((Disaster)this.unit).disasterData;
        extraAniString = string.Empty;
    }

	public override void stop()
	{
        // Cleared before the base stop. After this, any key or duration lookup fails until
        // startWithUnit runs again.
        disasterData = null;
		base.stop();
	}

	public override string getMovieClipKey(string key)
	{
        // Logs the combined key on every call, which includes every movie clip play.
        Debug.Log("getMovieClipKey:" + key + extraAniString);
        return key + extraAniString;
	}

	public override float getMovieClipDuration(string key)
	{
        // When the base playMoveClipAni calls this, key already carries the suffix, because it
        // passes the result of getMovieClipKey; the suffix is therefore not added again here.
        return AnimationDurations[disasterData.id][key];
	}

	public override string getSaAnimationKey(string key)
	{
        // The suffix is added here because the base Sa path passes the bare key. For id 3, "hold"
        // gives "leiyun1" with an empty suffix and "leiyun2-hold" with the suffix "Skill".
        return SaAnimationKeys[disasterData.id][key + extraAniString];
	}
}
