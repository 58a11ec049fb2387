/*
 * Enums for kinds of time pause, game states from None to Over, and time-check steps.
 */
using System;
using UnityEngine;

public enum EduPauseTimeType {
    HumanExplosion,
    SpaceSkill,
    AutoTapHouse,
    DisasterAutoSkill
}

public enum GameStatus {
    None = 0,
    Prepare,
    Start,
    Progress,
    Stop,
    Over
}

public enum NTPMangerStep {
    StepNone,
    StepCheckTime
}
