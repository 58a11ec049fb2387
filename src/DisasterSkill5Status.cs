/*
 * Disaster skill 5 phases, 0 to 3: None, Prepare, Stay, Over.
 */
using UnityEngine;

public enum DisasterSkill5Status {
    None = 0,
    Prepare,
    Stay,
    Over
}
