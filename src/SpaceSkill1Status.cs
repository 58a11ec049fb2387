/*
 * Stages of this space skill as an enum: None is 0, then Prepare 1, Stay 2, Over 3.
 */
using UnityEngine;

public enum SpaceSkill1Status {
    None = 0,
    Prepare,
    Stay,
    Over
}
