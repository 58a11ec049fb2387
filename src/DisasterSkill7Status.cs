/*
 * Disaster skill 7 phases, 0 to 3: None, Prepare, Stay, Over.
 */
using UnityEngine;

public enum DisasterSkill7Status {
    None = 0,
    Prepare,
    Stay,
    Over
}
