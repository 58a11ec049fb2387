/*
 * Disaster skill 15 phases, 0 to 3: None, Prepare, Stay, Over.
 */
using UnityEngine;

public enum DisasterSkill15Status {
    None = 0,
    Prepare,
    Stay,
    Over
}
