/*
 * Disaster skill 2 phases, 0 to 3: None, Prepare, Stay, Over.
 */
using UnityEngine;

public enum DisasterSkill2Status {
    None = 0,
    Prepare,
    Stay,
    Over
}
