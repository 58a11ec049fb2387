/*
 * Disaster skill 6 phases, 0 to 3: None, Prepare, Stay, Over.
 */
using UnityEngine;

public enum DisasterSkill6Status {
    None = 0,
    Prepare,
    Stay,
    Over
}
