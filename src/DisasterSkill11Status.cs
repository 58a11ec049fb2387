/*
 * Disaster skill 11 phases, 0 to 3: None, Prepare, Stay, Over.
 */
using UnityEngine;

public enum DisasterSkill11Status {
    None = 0,
    Prepare,
    Stay,
    Over
}
