/*
 * Disaster skill 12 phases, 0 to 3: None, Prepare, Stay, Over.
 */
using UnityEngine;

public enum DisasterSkill12Status {
    None = 0,
    Prepare,
    Stay,
    Over
}
