/*
 * Disaster skill 4 phases, 0 to 3: None, Prepare, Stay, Over.
 */
using UnityEngine;

public enum DisasterSkill4Status {
    None = 0,
    Prepare,
    Stay,
    Over
}
