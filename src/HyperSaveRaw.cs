/*
 * Serializable snapshot of the plain int, float and string save values, held in three dictionaries
 * keyed by the enums. FillUsingCurrentData reads every enum member through HyperSave's getters,
 * and LoadUsingFilledData writes the captured entries back through its setters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static HyperSaveNames;

[Serializable]
public class HyperSaveRaw
{
    Dictionary<IntKeys, int> IntKeys;
    Dictionary<FloatKeys, float> FloatKeys;
    Dictionary<StringKeys, string> StringKeys;

    public void FillUsingCurrentData()
    {
        IntKeys = new Dictionary<IntKeys, int>();
        FloatKeys = new Dictionary<FloatKeys, float>();
        StringKeys = new Dictionary<StringKeys, string>();
        // Members are visited by casting 0 up to the member count, which relies on the enum values
        // running from 0 without gaps. Zero values are left out, so a coin count of 0 is not
        // captured.
        for (int i = 0; i < Enum.GetNames(typeof(IntKeys)).Length; i++)
            if (HyperSave.GetInt((IntKeys)i) != 0)
                IntKeys.Add((IntKeys)i, HyperSave.GetInt((IntKeys)i));

        for (int i = 0; i < Enum.GetNames(typeof(FloatKeys)).Length; i++)
            if (HyperSave.GetFloat((FloatKeys)i) != 0)
                FloatKeys.Add((FloatKeys)i, HyperSave.GetFloat((FloatKeys)i));

        for (int i = 0; i < Enum.GetNames(typeof(StringKeys)).Length; i++)
            if (HyperSave.GetString((StringKeys)i) != string.Empty)
                StringKeys.Add((StringKeys)i, HyperSave.GetString((StringKeys)i));
    }

    public void LoadUsingFilledData()
    {
        // Only keys present in the snapshot are written, so a value left out at capture keeps
        // whatever is currently stored.
        for (int i = 0; i < Enum.GetNames(typeof(IntKeys)).Length; i++)
            if (IntKeys.ContainsKey((IntKeys)i))
                HyperSave.SetInt((IntKeys)i, IntKeys[(IntKeys)i]);

        for (int i = 0; i < Enum.GetNames(typeof(FloatKeys)).Length; i++)
            if (FloatKeys.ContainsKey((FloatKeys)i))
                HyperSave.SetFloat((FloatKeys)i, FloatKeys[(FloatKeys)i]);

        for (int i = 0; i < Enum.GetNames(typeof(StringKeys)).Length; i++)
            if (StringKeys.ContainsKey((StringKeys)i))
                HyperSave.SetString((StringKeys)i, StringKeys[(StringKeys)i]);
    }


}
