/*
 * Skill 5 move phases, 0 to 3: None, Prepare, Stay, Over.
 */
using UnityEngine;

public enum DisasterSkill5MoveStatus {
    None = 0,
    Prepare,
    Stay,
    Over
}
