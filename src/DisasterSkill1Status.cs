/*
 * Disaster skill 1 phases, 0 to 3: None, Prepare, Stay, Over.
 */
using UnityEngine;

public enum DisasterSkill1Status {
    None = 0,
    Prepare,
    Stay,
    Over
}
