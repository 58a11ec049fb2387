/*
 * Audio channel kinds; Default is 0, Music 1, Ambience 2.
 */
using UnityEngine;

public enum AudioChannelType {
    Default = 0,
    Music,
    Ambience
}
