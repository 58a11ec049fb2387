/*
 * Disaster skill 8 phases, 0 to 3: None, Prepare, Stay, Over.
 */
using UnityEngine;

public enum DisasterSkill8Status {
    None = 0,
    Prepare,
    Stay,
    Over
}
