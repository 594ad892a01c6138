/*
 * Keeps an in-game calendar date and a running day count, advanced one day per tick call. Each
 * tick rolls the month and year over, then recomputes two one-day flags: DNAGame for the 15th of a
 * randomly chosen DNA month, and MeetingEvent for 1 October. The other members read the date back,
 * format it, or turn the day count into a rough elapsed-time phrase.
 */
using UnityEngine;
using System;

public class DateTracker : UnityEngine.Object
{

    int year;
    int month;
    int day;
    int dayCount;// the amount of total days since the start of a game session
    public bool newMonth = false;
    public bool DNAGame = false;
    public bool MeetingEvent = false;
    int DNADay, DNAMonth;
    int EventDay = 1, EventMonth = 10;

    public DateTracker(int month, int day, int year)
    {
        this.year = year;
        this.month = month;
        this.day = day;
        // Random.Range with ints excludes the upper bound, so skip is 1 to 5 and the DNA month
        // lands 1 to 5 months after the start month.
        int skip = UnityEngine.Random.Range(1, 6);
        DNADay = 15;
        // Wraps into 1..12: from month 10 with skip 5, the DNA month is 3.
        DNAMonth = (this.month + skip - 1) % 12 + 1;
        dayCount = 0;
    }

    /// <summary>
    /// Restores a saved state without any random draw; the event date keeps its field defaults.
    /// </summary>
    public DateTracker(int month, int day, int year, int count, int DNAMonth)
    {
        this.year = year;
        this.month = month;
        this.day = day;
        DNADay = 15;
        this.DNAMonth = DNAMonth;
        dayCount = count;
    }

    public void tick()//all events for a new day occur here
    {
        dayCount++;
        day++;
        // February always ends at 28 with no leap years, and only the December rollover increments
        // the year. tick only ever sets newMonth to true; nothing in this class clears it.
        if (month == 1 || month == 3 || month == 5 || month == 7 || month == 8 || month == 10 || month == 12)
        {
            if (day == 32)
            {
                day = 1;
                month++;
                newMonth = true;
                if (month == 13)
                {
                    month = 1;
                    year++;
                }
            }


        }
        else if (month == 4 || month == 6 || month == 9 || month == 11)
        {
            if (day == 31)
            {
                day = 1;
                month++;
                newMonth = true;
            }

        }
        else if (month == 2 && day > 28)
        {
            day = 1;
            month++;
            newMonth = true;
        }
        if(month == DNAMonth && day == DNADay)
        {
            DNAGame = true;
        }
        else
        {
            DNAGame = false;
        }
        if(month == EventMonth && day == EventDay)
        {
            MeetingEvent = true;
        }
        else
        {
            MeetingEvent = false;
        }
    }

    public string getDate()
    {
        // Gives a year without zero padding: 3/5/2016 becomes "3/5/16", but 3/5/2005 becomes
        // "3/5/5".
        return (month + "/" + day + "/" + (year - 2000));
    }

    public int getYear()
    {
        return year;
    }

    public int getMonth()
    {
        return month;
    }

    public int getDay()
    {
        return day;
    }

    public int getDayCount()
    {
        return dayCount;
    }

    public int GetDNAMonth()
    {
        return DNAMonth;
    }

    public string getTimeSinceStart()
    {//breaks down the amount of months and years since the game started
        // Uses 365-day years and 31-day months, so the result is approximate: 400 days gives 1
        // year with 35 left, then 1 month and 4 days, "1 year 1 month 4 days ". Zero parts are
        // left out, so a count of 0 returns an empty string.
        int days = dayCount;
        int years = (int)(dayCount / 365);
        days -= (365 * years);
        int months = (int)(days / 31);
        days -= (31 * months);
        string timeStr = string.Empty;
        if (years > 1)
        {
            timeStr += years + " years ";
        }
        else if (years == 1)
        {
            timeStr += years + " year ";
        }
        if (months > 1)
        {
            timeStr += months + " months ";
        }
        else if (months == 1)
        {
            timeStr += months + " month ";
        }
        if (days > 1)
        {
            timeStr += days + " days";
        }
        else if (days == 1)
        {
            timeStr += days + " day";
        }
        return timeStr;
    }
}
