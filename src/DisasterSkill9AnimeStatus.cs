/*
 * Skill 9 animation phases, 0 to 3: None, Prepare, Stay, Over.
 */
using UnityEngine;

public enum DisasterSkill9AnimeStatus {
    None = 0,
    Prepare,
    Stay,
    Over
}
