/*
 * Skill 14 animation phases, 0 to 3: None, Prepare, Stay, Over.
 */
using UnityEngine;

public enum DisasterSkill14AnimeStatus {
    None = 0,
    Prepare,
    Stay,
    Over
}
