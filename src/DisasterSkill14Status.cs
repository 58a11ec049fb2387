/*
 * Disaster skill 14 phases, 0 to 3: None, Prepare, Stay, Over.
 */
using UnityEngine;

public enum DisasterSkill14Status {
    None = 0,
    Prepare,
    Stay,
    Over
}
