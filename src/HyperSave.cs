/*
 * Forwards each typed save call to a storage bridge, which is created as the PlayerPrefs
 * implementation on first use. Plain, fixed (enum plus id) and paired (key type plus two ids)
 * values go straight to the bridge. For the plain int, float and string keys there is also a
 * snapshot path: SerializeCurrentData copies the current values into a shared HyperSaveRaw and
 * stores it as one Base64 string, and LoadSerializedData reads that string back and writes the
 * values out again through the setters.
 */
using System;
using UnityEngine;
using static HyperSaveNames;

public static class HyperSave
{
    static HyperSaveBridge _bridge;
    static HyperSaveBridge bridge
    {
        // Every call below goes through this getter, so no setup call is needed before using
        // HyperSave.
        get { if (_bridge == null) _bridge = new HyperSavebridge_PlayerPref(); return _bridge; }
    }

    #region GlobalKeys
    /// <summary>
    /// To Save Int values like coins, gems, levels.
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public static void SetInt(IntKeys key, int value)
    {
        bridge.SetInt(key, value);
    }

    /// <summary>
    /// Get the value from the key of HyperSaveNames.cs
    /// These keys are for Int values like coins, gems, levels. 
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static int GetInt(IntKeys key)
    {
        return bridge.GetInt(key);
    }
    #endregion

    #region FixedKeys
    public static void SetFixedInt(FixedIntKeys key, int id, int value)
    {
        bridge.SetFixedInt(key, id, value);
    }
    public static void SetFixedFloat(FixedFloatKeys key, int id, float value)
    {
        bridge.SetFixedFloat(key, id, value);
    }
    public static float GetFixedFloat(FixedFloatKeys key, int id)
    {
        return bridge.GetFixedFloat(key, id);
    }
    public static int GetFixedInt(FixedIntKeys key, int id)
    {
        return bridge.GetFixedInt(key, id);
    }
    public static bool HasFixedInt(FixedIntKeys key, int id)
    {
        return bridge.HasFixedInt(key, id);
    }
    public static void SetDate(FixedStringKeys key, int id, string value)
    {
        bridge.SetDate(key, id, value);
    }
    public static string GetDate(FixedStringKeys key, int id)
    {
        return bridge.GetDate(key, id);
    }
    #endregion

    #region Non Fixed
    public static void SetFloat(FloatKeys key, float value)
    {
        bridge.SetFloat(key, value);
    }
    public static float GetFloat(FloatKeys key)
    {
        return bridge.GetFloat(key);
    }

    /// <summary>
    /// To Save String values like usernames,
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public static void SetString(StringKeys key, string value)
    {
        bridge.SetString(key, value);
    }

    /// <summary>
    /// To get the Save String values like usernames from
    /// </summary>
    /// <param name="key"></param>
    public static string GetString(StringKeys key)
    {
        return bridge.GetString(key);
    }
    #endregion

    #region Raw Data
    /// <summary>
    /// Shared by both snapshot methods; SerializeCurrentData creates it if it is still null, and
    /// LoadSerializedData always replaces it.
    /// </summary>
    static HyperSaveRaw rawData;
    public static void SerializeCurrentData()
    {
        if(rawData == null)
            rawData = new HyperSaveRaw();

        // The snapshot is rebuilt from the current stored values, so reusing the same instance
        // carries nothing over from an earlier call.
        rawData.FillUsingCurrentData();
        bridge.SetSerializedData(ByteUtilities.ObjectToByteString(rawData));
    }
    #endregion

    #region MixedHardCodedData
    public static void SetPairedIntValue(MixedKeys KeyType, int FirstID, int SecondID, int Value)
    {
        bridge.SetPairedIntValue(KeyType,FirstID,SecondID,Value);
    }
    public static int GetPairedIntValue(MixedKeys KeyType, int FirstID, int SecondID)
    {
        return bridge.GetPairedIntValue(KeyType, FirstID, SecondID);
    }
    public static bool HasPairedIntValue(MixedKeys KeyType, int FirstID, int SecondID)
    {
        return bridge.HasPairedIntValue(KeyType, FirstID, SecondID);
    }

    #endregion

    public static void LoadSerializedData()
    {
        var data = bridge.GetSerializedData();
        // An empty string, which is what the PlayerPrefs bridge returns before anything was saved,
        // leaves the stored values untouched and just starts a fresh snapshot.
        if (!string.IsNullOrEmpty(data))
        {
            rawData = ByteUtilities.StringByteToObject <HyperSaveRaw> (data);
            // Each captured value is written back through SetInt, SetFloat and SetString; keys
            // that were zero or empty at capture are not written.
            rawData.LoadUsingFilledData();
        }
        else rawData = new HyperSaveRaw();
    }
}
