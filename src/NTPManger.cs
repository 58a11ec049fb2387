/*
 * Keeps a singleton clock corrected by a server time. Setting ServerTime stores the gap between
 * the server's seconds and local UTC Unix seconds, and NowTime and ServerNowTime add that gap (the
 * latter plus eight hours). The first set also starts a repeating FairyGUI timer that compares the
 * current timestamp with the next UTC+8 midnight stamp. Once that stamp is passed, it posts
 * "PassZeroTimeNotification" and computes the next one. CheckTime only records a step.
 */
using System;
using GameLib.NotificationCenter;
using FairyGUI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class NTPManger
{
    private double _networkOffset;

    private double _serverTime;

    public double ServerTime
    {
        get => _serverTime;
        set
        {
            _serverTime = value;
            // Offset is server seconds minus local seconds, e.g. server 1000 and local 990 give
            // 10, so NowTime runs 10 s ahead of local UTC.
            _networkOffset = _serverTime - (DateTime.UtcNow - NTPManger.UnixDateTime).TotalSeconds;
            // This starts the midnight timer only on the first set, since the setter ignores a
            // repeated true.
            hasRegisterTimer = true;
        }
    }

    public const int DayTicks = 60 * 60 * 24;
    /// <summary>
    /// Eight hours in seconds, 28800.
    /// </summary>
    public static int ServerTimeOffset = 8 * 60 * 60;
    public const int ServerTimeZone = 8; // 东八区时间

    /// <summary>
    /// 服务器时间
    /// </summary>
    public DateTime NowTime => DateTime.UtcNow.AddSeconds(_networkOffset);
        //服务器时间，东八区时间
        public DateTime ServerNowTime => DateTime.UtcNow.AddSeconds(_networkOffset + ServerTimeOffset);
        //当地0点秒戳
        private int _zeroTimeStamp;
        /// <summary>
        /// Takes the day after ServerNowTime's date, e.g. 23:00 gives the coming midnight,
        /// converted against ServerDateTime.
        /// </summary>
        public int ZeroTimeStamp => DataTimeConvert.greenwichTimestampInt(
            ServerNowTime.Date.AddDays(1), NTPManger.ServerDateTime);

        private NTPMangerStep _step;

        private static readonly NTPManger _instance = new NTPManger();
        
        public static NTPManger Instance => _instance;
        public static DateTime UnixDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        public static DateTime ServerDateTime = NTPManger.UnixDateTime.AddSeconds(ServerTimeOffset);

        /// <summary>
        /// 系统时间换算成的毫秒时间戳
        /// </summary>
        /// <value>The time.</value>
        public int time
        {
            get
            {
                // _time is written by all three getters but never read.
                _time = (int)millisecondTime;
                return _time;
            }
        }
        public float floatTime
        {
            get
            {
                var d = millisecondTime;
                _time = (int)d;
                return (float)d;
            }
        }
        public double doubleTime
        {
            get
            {
                var d = millisecondTime;
                _time = (int)d;
                return d;
            }
        }
        int _time;

        public double millisecondTime => DataTimeConvert.greenwichTimestamp(NowTime);

        /// <summary>
        /// The finalizer unregisters the timer, though the instance is held in a static field.
        /// </summary>
        ~NTPManger()
        {
            FairyGUI.Timers.inst.Remove(CheckZeroTime);
        }
        private NTPManger()
        {
        }

        /// <summary>
        /// Grace added to the midnight stamp before the notification fires.
        /// </summary>
        private const int _zeroTimeSensitivity = 2;
        private bool _hasRegisterTimer;
        /// <summary>
        /// 跨天子时间广播
        /// </summary>
        protected bool hasRegisterTimer
        {
            get => _hasRegisterTimer;
            set
            {
                // Returning early on an unchanged value prevents a second timer registration.
                if (_hasRegisterTimer == value)
                    return;
                _hasRegisterTimer = value;
                if (_hasRegisterTimer)
                {
                    _zeroTimeStamp = ZeroTimeStamp;
                    // Interval 1 with repeat 0, which FairyGUI treats as repeating until removed.
                    FairyGUI.Timers.inst.Add(1, 0, CheckZeroTime);
                }
                else
                {
                    FairyGUI.Timers.inst.Remove(CheckZeroTime);
                }
            }
        }
        void CheckZeroTime(object param)
        {
            // Stays silent until time exceeds the midnight stamp plus the grace of 2.
            if (_zeroTimeStamp + _zeroTimeSensitivity >= time)
                return;
            NotificationCenter.Default.Post("PassZeroTimeNotification", null, null, false);
            ResetZeroTime();
        }
        void ResetZeroTime()
        {
            // Toggling off then on makes the setter remove and re-add the timer and recompute the
            // stamp for the next midnight.
            hasRegisterTimer = false;
            hasRegisterTimer = true;
        }
        private void SetStep(NTPMangerStep step)
        {
            _step = step;
            // The only case, StepCheckTime, performs no action.
            switch (_step)
            {
                case NTPMangerStep.StepCheckTime:

                    break;
            }
        }

        private string GetOpenDeviceTime()
        {
            return "0";
        }

        public void CheckTime()
        {
            SetStep(NTPMangerStep.StepCheckTime);
        }
}
