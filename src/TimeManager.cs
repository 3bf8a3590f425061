/*
 * Estimates the game's shared clock from the latest server time and flags a device clock that has
 * been set back too far. OnAPIResponse passes any "time" field to updateTime, which stores it
 * together with the current UTC moment as a reference pair. seconds then adds the UTC time that
 * has passed since that moment. Update runs the clock check every frame against a fence that holds
 * the latest UTC time seen.
 */
using System;
using UnityEngine;
using DorvaDex.Data;

public class TimeManager : AbstractManager
{

    /// <summary>
    /// Local time estimate from server uptime.  Use this time as the agreed upon truth for the game.
    /// </summary>
    public long seconds
    {
        get
        {
            double deltaTime = DateTime.UtcNow.Subtract(_refDateTime).TotalSeconds;
            // Example: a reference server time of 1000 taken 5.7 seconds ago gives 1005, because
            // the fraction is truncated.
            return (long)deltaTime + _refServerTime;
        }
    }

    /// <summary>
    /// Returns seconds since the unix epoch using the DateTime system on this device
    /// </summary>
    public long ClientSecondsSinceUnixEpoch
    {
        get
        {
            DateTime currentTime = DateTime.UtcNow;
            TimeSpan timeSince = currentTime.Subtract(unixEpoch);
            return (long)timeSince.TotalSeconds;
        }
    }

    /// <summary>
    /// Seconds elapsed since this manager woke up.
    /// </summary>
    public float clientRealtimeSinceStartup
    {
        get
        {
            DateTime currentTime = DateTime.UtcNow;
            TimeSpan timeSince = currentTime.Subtract(_clientStartTime);
            return (float)timeSince.TotalSeconds;
        }
    }

    private long _refServerTime;
    private DateTime _refDateTime;
    private DateTime _clientStartTime;
    private DateTime futureTimeFence;
    
    private long allowableTimeShift = 300;

    void CheckForSystemTimeCheating()
    {
        TimeSpan timeCompare = DateTime.UtcNow.Subtract(futureTimeFence);
        // Example: with the fence at 12:00:00 and the clock set back to 11:54:00, the difference
        // is -360 seconds, which is past the 300-second allowance. This class never resets the
        // flag.
        if(timeCompare.TotalSeconds < -allowableTimeShift)
        {
            SystemTimeCheatingDetected = true;
        }
        else if(futureTimeFence < DateTime.UtcNow)
        {
            // The fence only moves forward, so a set-back within the allowance is tolerated
            // without moving the fence back.
            futureTimeFence = DateTime.UtcNow;
        }
    }
    public bool SystemTimeCheatingDetected { get; private set; }

    void Awake()
    {
        _clientStartTime = futureTimeFence = DateTime.UtcNow;
    }

    void Update()
    {
        CheckForSystemTimeCheating();
    }

    public override void PreInit()
    {
    }

    public override void Startup()
    {
        OnInitialDataUpdated();
        _status = TManagerStatus.Started;
    }
    
    public override void Shutdown()
    {
        _status = TManagerStatus.Shutdown;
    }

    public override void OnAPIResponse(JSONObject json)
    {
        JSONObject timeData;
        if (json.TryGetField("time", out timeData))
        {
            this.updateTime((long)timeData.n);
        }
    }

    void OnInitialDataUpdated()
    {
    }

    static readonly DateTime unixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    void updateTime(long serverTime)
    {
        // An older server time is ignored so the reference never runs backward, and an equal one
        // still refreshes the reference moment.
        if (serverTime < _refServerTime)
        {
            return;
        }

        _refServerTime = serverTime;
        _refDateTime = DateTime.UtcNow;
    }
}
