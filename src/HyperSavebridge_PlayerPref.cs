/*
 * Stores every HyperSave value in Unity PlayerPrefs, using the enum member name as the storage
 * key. Fixed keys append the id to that name, and paired keys join two enum names from
 * HyperSaveNames.MixedFixedIntKeys with both ids. The serialized snapshot lives under one fixed
 * key. Each GetFixedKey overload caches the name string per enum value, so after the first use
 * every read and write reuses the same string.
 */
using System.Collections.Generic;
using UnityEngine;
using static HyperSaveNames;

public class HyperSavebridge_PlayerPref : HyperSaveBridge
{
    Dictionary<IntKeys, string> IntKeys = new Dictionary<IntKeys, string>();
    Dictionary<FloatKeys, string> FloatKeys = new Dictionary<FloatKeys, string>();
    Dictionary<StringKeys, string> StringKeys = new Dictionary<StringKeys, string>();
    Dictionary<FixedIntKeys, string> FixedIntKeys = new Dictionary<FixedIntKeys, string>();
    Dictionary<FixedFloatKeys, string> FixedFloatKeys = new Dictionary<FixedFloatKeys, string>();
    Dictionary<FixedStringKeys, string> DateKeys = new Dictionary<FixedStringKeys, string>();

    #region NonFixedKeys
    public override void SetInt(IntKeys key, int value)
    {
        PlayerPrefs.SetInt(GetFixedKey(key), value);
    }

    public override int GetInt(IntKeys key)
    {
        // PlayerPrefs returns 0 for a key that was never set, so a missing value and a stored 0
        // look the same here.
        return PlayerPrefs.GetInt(GetFixedKey(key));
    }

    public override void SetFloat(FloatKeys key, float value)
    {
        PlayerPrefs.SetFloat(GetFixedKey(key), value);
    }

    public override float GetFloat(FloatKeys key)
    {
        return PlayerPrefs.GetFloat(GetFixedKey(key));
    }

    public override void SetString(StringKeys key,string value)
    {
        PlayerPrefs.SetString(GetFixedKey(key), value);
    }

    public override string GetString(StringKeys key)
    {
        return PlayerPrefs.GetString(GetFixedKey(key));
    }
    #endregion
    #region FixedKeys
    public override void SetFixedInt(FixedIntKeys key, int id, int value)
    {
        // The id is appended as decimal text, so Slot_ with id 3 is stored as Slot_3.
        PlayerPrefs.SetInt(GetFixedKey(key) + id, value);
    }
    public override bool HasFixedInt(FixedIntKeys key, int id)
    {
        // Uses the same composed name as GetFixedInt. This tells an unset value apart from a
        // stored 0, since GetFixedInt returns 0 for both.
        return PlayerPrefs.HasKey(GetFixedKey(key) + id);
    }
    public override int GetFixedInt(FixedIntKeys key, int id)
    {
        return PlayerPrefs.GetInt(GetFixedKey(key) + id);
    }
    public override void SetFixedFloat(FixedFloatKeys key, int id, float value)
    {
        PlayerPrefs.SetFloat(GetFixedKey(key) + id, value);
    }
    public override float GetFixedFloat(FixedFloatKeys key, int id)
    {
        return PlayerPrefs.GetFloat(GetFixedKey(key) + id);
    }

    public override void SetPairedIntValue(MixedKeys KeyType, int FirstID, int SecondID, int Value)
    {
        // KeyType picks a pair of FixedIntKeys names, so Gifts with ids 2 and 5 becomes
        // Client_2Gift_5. The key type must have an entry in MixedFixedIntKeys. SlotPage has none,
        // so the dictionary indexer throws KeyNotFoundException for it.
        PlayerPrefs.SetInt(MixedFixedIntKeys[KeyType].Key + FirstID.ToString() + MixedFixedIntKeys[KeyType].Value + SecondID.ToString(), Value);
    }

    public override int GetPairedIntValue(MixedKeys KeyType, int FirstID, int SecondID)
    {
        return PlayerPrefs.GetInt(MixedFixedIntKeys[KeyType].Key + FirstID.ToString() + MixedFixedIntKeys[KeyType].Value + SecondID.ToString());
    }

    public override bool HasPairedIntValue(MixedKeys KeyType, int FirstID, int SecondID)
    {
        // Builds the same name as the setter and getter, so all three must stay in step.
        return PlayerPrefs.HasKey(MixedFixedIntKeys[KeyType].Key + FirstID.ToString() + MixedFixedIntKeys[KeyType].Value + SecondID.ToString());
    }

    public override string GetDate(FixedStringKeys key, int id)
    {
        return PlayerPrefs.GetString(GetFixedKey(key) + id);
    }

    public override void SetDate(FixedStringKeys key, int id, string value)
    {
        PlayerPrefs.SetString(GetFixedKey(key) + id, value);
    }
    #endregion
    #region Raw Data
    public override void SetSerializedData(string SerializedData)
    {
        // The whole snapshot is one Base64 string under this key. A missing key reads back as an
        // empty string, which HyperSave.LoadSerializedData treats as no saved data.
        PlayerPrefs.SetString("SD", SerializedData);
    }

    public override string GetSerializedData()
    {
        return PlayerPrefs.GetString("SD");
    }
    #endregion
    
    #region KeyRetrievers
    /// <summary>
    /// The name is built once with ToString and then returned from the cache. Renaming an enum
    /// member changes its storage key, so values saved under the old name are no longer found.
    /// </summary>
    public string GetFixedKey(IntKeys key)
    {
        if(!IntKeys.ContainsKey(key))
            IntKeys.Add(key, key.ToString());

        return IntKeys[key];
    }
    public string GetFixedKey(FloatKeys key)
    {
        if (!FloatKeys.ContainsKey(key))
            FloatKeys.Add(key, key.ToString());

        return FloatKeys[key];
    }
    public string GetFixedKey(StringKeys key)
    {
        if (!StringKeys.ContainsKey(key))
            StringKeys.Add(key, key.ToString());

        return StringKeys[key];
    }
    public string GetFixedKey(FixedIntKeys key)
    {
        if (!FixedIntKeys.ContainsKey(key))
            FixedIntKeys.Add(key, key.ToString());

        return FixedIntKeys[key];
    }
    public string GetFixedKey(FixedStringKeys key)
    {
        if (!DateKeys.ContainsKey(key))
            DateKeys.Add(key, key.ToString());

        return DateKeys[key];
    }
    public string GetFixedKey(FixedFloatKeys key)
    {
        if (!FixedFloatKeys.ContainsKey(key))
            FixedFloatKeys.Add(key, key.ToString());

        return FixedFloatKeys[key];
    }
    #endregion
}
