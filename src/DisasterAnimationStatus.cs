/*
 * Disaster animation phases; None is 0, then Prepare, Stay, Over.
 */
using UnityEngine;

public enum DisasterAnimationStatus {
    None = 0,
    Prepare,
    Stay,
    Over
}
