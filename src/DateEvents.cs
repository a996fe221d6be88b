/*
 * Keeps named dates in a dictionary and mirrors them into PlayerPrefs. Each entry takes two keys:
 * an index key "SavedTime_Key_n" that holds the name, and the name itself, which holds the date
 * string. LoadDateData walks the indices from 0 up to the first missing one. GetDate and
 * UpdateDatePair load on first use, every update rewrites all entries, and an unknown name reads
 * as DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

public static class DateEvents
{
    public static bool DataLoaded = false;

    public static Dictionary<string, DateTime> dates = null;

    public static string DateToString(DateTime iDate)
    {
        // The round-trip format reads back the same whatever the device culture.
        return (iDate.ToString("o", CultureInfo.InvariantCulture));
    }

    public static DateTime StringToDate(string iDate)
    {
        // Reads the round-trip format in any culture, and dates saved earlier in the current
        // culture's format.
        return DateTime.Parse(iDate, CultureInfo.CurrentCulture, DateTimeStyles.AssumeLocal);
    }

    public static void UpdateDatePair(string Key, DateTime date)
    {
        // After LoadDateData runs, both this null check and the DataLoaded check in GetDate pass.
        if (dates == null)
        {
            LoadDateData();
        }

        if (!dates.ContainsKey(Key))
        {
            dates.Add(Key, date);
        }
        else
        {
            dates[Key] = date;
        }

        SaveDates();
    }

    /// <summary>
    /// Used only while loading; a name listed twice keeps its first date.
    /// </summary>
    static void AddDatePair(string Key, string dateString)
    {
        if (!dates.ContainsKey(Key))
        {
            dates.Add(Key, StringToDate(dateString));
        }
    }

    public static DateTime GetDate(string Key)
    {
        if (!DataLoaded)
        {
            LoadDateData();
        }

        if (dates.ContainsKey(Key))
        {
            return dates[Key];
        }
        else return DateTime.MinValue;
    }

    static void SaveDates()
    {
        int j = 0;
        foreach(var entry in dates)
        {
            // Indices are given out from 0 again on every save, so each save rewrites both keys of
            // every entry.
            PlayerPrefs.SetString("SavedTime_Key_" + j, entry.Key);
            PlayerPrefs.SetString(entry.Key, DateToString(entry.Value));
            j++;
        }

        // Clears the index right after the last one written, where a stale entry would sit.
        if (PlayerPrefs.HasKey("SavedTime_Key_" + j))
        {
            PlayerPrefs.DeleteKey(PlayerPrefs.GetString("SavedTime_Key_" + j));
            PlayerPrefs.DeleteKey("SavedTime_Key_" + j);
        }
    }

    public static void LoadDateData()
    {
        bool doneLoading = false;
        int keyCount = 0;
        // Loading throws away the in-memory entries and rebuilds them from PlayerPrefs.
        dates = new Dictionary<string, DateTime>();
        while (!doneLoading)
        {
            if (PlayerPrefs.HasKey("SavedTime_Key_" + keyCount))
            {
                // An index whose named key is missing is skipped, and the walk goes on to the next
                // index.
                if (PlayerPrefs.HasKey(PlayerPrefs.GetString("SavedTime_Key_" + keyCount)))
                {
                    AddDatePair(PlayerPrefs.GetString("SavedTime_Key_" + keyCount), PlayerPrefs.GetString(PlayerPrefs.GetString("SavedTime_Key_" + keyCount)));
                }
            }
            else
            {
                break;
            }

            keyCount++;            
        }

        DataLoaded = true;
    }
}
