/*
 * Skill 13 phases, with three shoot steps between Prepare and Stay.
 */
using UnityEngine;

public enum DisasterSkill13Status {
    None = 0,
    Prepare,
    ShootPrepare,
    Shoot,
    ShootOver,
    Stay,
    Over
}
