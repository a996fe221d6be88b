/// <summary>
/// Abstract storage contract that HyperSave forwards every call to, with a subclass deciding where
/// values actually live. It covers plain values keyed by enum, fixed values keyed by an enum plus
/// an integer id, paired ints keyed by a MixedKeys entry plus two ids, and one serialized-data
/// string used for the whole-snapshot save and load. Implementations choose how keys become storage
/// names and what a missing value returns.
/// </summary>
public abstract class HyperSaveBridge
{
    #region Non Fixed Keys

    public abstract void SetInt(HyperSaveNames.IntKeys key, int value);
    public abstract int GetInt(HyperSaveNames.IntKeys key);
    public abstract void SetFixedInt(HyperSaveNames.FixedIntKeys key, int id, int value);
    public abstract int GetFixedInt(HyperSaveNames.FixedIntKeys key, int id);
    public abstract bool HasFixedInt(HyperSaveNames.FixedIntKeys key, int id);
    public abstract float GetFixedFloat(HyperSaveNames.FixedFloatKeys key, int id);
    public abstract void SetFixedFloat(HyperSaveNames.FixedFloatKeys key, int id, float value);
    public abstract void SetFloat(HyperSaveNames.FloatKeys key, float value);
    public abstract float GetFloat(HyperSaveNames.FloatKeys key);
    public abstract void SetString(HyperSaveNames.StringKeys key, string value);
    public abstract string GetString(HyperSaveNames.StringKeys key);
    #endregion

    #region Fixed Keys
    public abstract void SetDate(HyperSaveNames.FixedStringKeys key, int id, string value);
    public abstract string GetDate(HyperSaveNames.FixedStringKeys key, int id);
    #endregion

    #region MixedHardCodedData
    public abstract void SetPairedIntValue(HyperSaveNames.MixedKeys KeyType, int FirstID, int SecondID, int Value);
    public abstract int GetPairedIntValue(HyperSaveNames.MixedKeys KeyType, int FirstID, int SecondID);
    public abstract bool HasPairedIntValue(HyperSaveNames.MixedKeys KeyType, int FirstID, int SecondID);
    #endregion

    #region Raw Data
    public abstract void SetSerializedData(string SerializedData);
    public abstract string GetSerializedData();
    #endregion
}
