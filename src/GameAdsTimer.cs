/*
 * Tells whether enough time has passed since each saved timestamp (free money, continue after
 * losing, last ad) for that action to be offered again. The timestamps are DateTime.ToBinary
 * values held in GameModel, and 0 means the action has never happened. Any interval left at 0 is
 * skipped, so free money waits 2 hours, continue waits 20 minutes, and ads wait 15 minutes.
 */
using System;
using UnityEngine;

public class GameAdsTimer
{
    public static int FREE_MONEY_INTERVAL_HOUR = 2;
    /// <summary>
    /// Unset, this is 0, which turns off the minute part of the check and leaves only the 2-hour
    /// rule.
    /// </summary>
    public static int FREE_MONEY_INTERVAL_MINUTE;

    public static int CONTINUE_AFTER_LOSE_INTERVAL_MINUTE = 20;
    public static int CONTINUE_AFTER_LOSE_INTERVAL_HOUR;

    public static int SHOW_AD_INTERVAL_MINUTE = 15;
    public static int SHOW_AD_INTERVAL_HOUR;

    public static bool getIsFreeMoney()
    {
        long savedData = GameModel.Instance.dateMoney;
        return getDifference(savedData, FREE_MONEY_INTERVAL_MINUTE, FREE_MONEY_INTERVAL_HOUR);
    }

    public static bool getIsFreeContinue()
    {
        long savedData = GameModel.Instance.dateContinue;
        return getDifference(savedData, CONTINUE_AFTER_LOSE_INTERVAL_MINUTE, CONTINUE_AFTER_LOSE_INTERVAL_HOUR);
    }

    public static bool getAdShowed()
    {
        long savedData = GameModel.Instance.dateAdShowed;
        return getDifference(savedData, SHOW_AD_INTERVAL_MINUTE, SHOW_AD_INTERVAL_HOUR);
    }

    /// <summary>
    /// A threshold of 0 turns off that part of the check, and all the active parts must pass.
    /// </summary>
    private static bool getDifference(long savedDateLong, int dMinute, int dHour, int dDay = 0)
    {
        // A stored 0 means nothing was ever recorded, so the action is allowed right away.
        if (savedDateLong == 0)
        {
            return true;
        }

        DateTime savedDate = DateTime.FromBinary(savedDateLong);
        DateTime now = DateTime.Now;
        TimeSpan difference = now.Subtract(savedDate);

        // Minutes is only the 0 to 59 part of the span, so any whole hour or day also passes; with
        // a 20-minute threshold, 1h05m gives Minutes = 5, yet Hours > 0 returns true.
        bool minute = dMinute == 0 || (difference.Minutes >= dMinute || difference.Hours > 0 || difference.Days > 0);
        // With a 2-hour threshold, 1h59m fails, 2h00m passes, and 1 day 0h passes because Days >
        // 0; a clock moved backwards gives negative parts and fails.
        bool hour = dHour == 0 || (difference.Hours >= dHour || difference.Days > 0);
        bool day = dDay == 0 || !(difference.Days < dDay);

        return minute && hour && day;
    }

}
