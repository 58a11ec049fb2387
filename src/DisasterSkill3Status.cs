/*
 * Disaster skill 3 phases, 0 to 3: None, Prepare, Stay, Over.
 */
using UnityEngine;

public enum DisasterSkill3Status {
    None = 0,
    Prepare,
    Stay,
    Over
}
