/*
 * Bit flags for animation options, 2 and 4, combinable with OR.
 */
using UnityEngine;

public enum AnimationOption {
    None = 0,
    GuideUnlockSystem = 0x1 << 1,
    ChefUnlock = 0x1 << 2
}
