/*
 * Gesture directions: four axes plus LeftOblique, values 0 to 4.
 */
using UnityEngine;

public enum GesturesType {
    Left,
    Right,
    Top,
    Down,
    LeftOblique
}
