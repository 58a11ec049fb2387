/*
 * Skill 10 phases, with an extra PrepareOver between Prepare and Stay.
 */
using UnityEngine;

public enum DisasterSkill10Status {
    None = 0,
    Prepare,
    PrepareOver,
    Stay,
    Over
}
