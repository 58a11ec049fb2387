/*
 * Disaster skill 9 phases, 0 to 3: None, Prepare, Stay, Over.
 */
using UnityEngine;

public enum DisasterSkill9Status {
    None = 0,
    Prepare,
    Stay,
    Over
}
