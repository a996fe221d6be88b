/*
 * Checks the HyperSave layer over PlayerPrefs. Values written under one prefs file must come back
 * after that file is detached and attached again. Enum members must become stored key names with
 * their ids appended. A serialized snapshot must put back the values it holds and refuse a payload
 * of any other type. DateEvents must keep each named date across sessions. Most tests call
 * Fresh.Start to begin from an empty store, but the first one points PlayerPrefs.FilePath at its
 * own file and must reset the path and delete the file before it returns.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using UnityEngine;
using Xunit;
using static HyperSaveNames;

public class SaveTests
{
    [Fact]
    public void HyperSaveValuesSurviveANewStartThroughThePrefsFile()
    {
        var file = Play.FreshPrefs();
        // Every write below goes to this file until FilePath changes again.
        PlayerPrefs.FilePath = file;
        HyperSave.SetFixedInt(FixedIntKeys.Slot_, 3, 7);
        HyperSave.SetString(StringKeys.UserName, "Bun");

        // With the file detached the key reads as missing, so the values asserted after
        // re-attaching can only come from the file.
        PlayerPrefs.FilePath = null;
        Assert.False(HyperSave.HasFixedInt(FixedIntKeys.Slot_, 3));
        PlayerPrefs.FilePath = file;
        Assert.Equal(7, HyperSave.GetFixedInt(FixedIntKeys.Slot_, 3));
        Assert.Equal("Bun", HyperSave.GetString(StringKeys.UserName));
        // The path is cleared before the file is deleted, so no later test reads or writes a
        // removed file.
        PlayerPrefs.FilePath = null;
        System.IO.File.Delete(file);
    }

    [Fact]
    public void AFreedSceneLeavesNoHandlerOnTheGamesStaticEvents()
    {
        Fresh.Start();
        // Each listed tutorial is marked as already finished (value 1), so the scene starts
        // without running any of them.
        foreach (var key in new[] { "MAIN_TUTORIAL", "FIRST_TUTORIAL", "SECOND_TUTORIAL", "RANKSYSTEM_TUTORIAL", "PURCHASEBOOK_TUTORIAL" })
            PlayerPrefs.SetInt(key, 1);
        Loop.RunInitializers(typeof(GameStart).Assembly);
        Loop.Run(3f);
        // Every root is destroyed, which takes the whole scene with it; the extra frame lets the
        // destruction complete so destroyed objects compare equal to null.
        foreach (var root in Loop.Objects.Where(o => o.transform.parent == null).ToList())
            UnityEngine.Object.Destroy(root);
        Loop.Frame();

        // This collects every static delegate field in the game's assembly, skipping open generic
        // types whose static fields can't be read. Any handler whose target is a destroyed
        // UnityEngine.Object, which Unity's == reports as null, still holds a subscription; it is
        // listed as "Type.field -> TargetType" so a failure names it.
        var kept = typeof(GameStart).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType) && f.GetValue(null) != null)
            .SelectMany(f => ((Delegate)f.GetValue(null)).GetInvocationList(), (f, d) => (field: f.DeclaringType.Name + "." + f.Name, target: d.Target))
            .Where(h => h.target is UnityEngine.Object o && o == null)
            .Select(h => h.field + " -> " + h.target.GetType().Name);
        Assert.Empty(kept);
    }

    [Fact]
    public void SavedKeysAreTheMemberNamesWithTheirIdsAppended()
    {
        Fresh.Start();
        HyperSave.SetInt(IntKeys.gems, 4);
        HyperSave.SetFixedInt(FixedIntKeys.Slot_, 3, 7);
        HyperSave.SetPairedIntValue(MixedKeys.RecipeFeeling, 2, 5, 9);
        HyperSave.SetDate(FixedStringKeys.CatTimer_, 1, "soon");

        // The raw keys show the scheme: a plain key is the member name ("gems"), a fixed key
        // appends its id ("Slot_" with 3 gives "Slot_3"), and a paired key puts each id after its
        // own part ("Recipe_2Feeling_5").
        Assert.Equal(4, PlayerPrefs.GetInt("gems"));
        Assert.Equal(7, PlayerPrefs.GetInt("Slot_3"));
        Assert.Equal(9, PlayerPrefs.GetInt("Recipe_2Feeling_5"));
        Assert.Equal("soon", PlayerPrefs.GetString("CatTimer_1"));

        HyperSave.SetInt(IntKeys.coins, 7);
        HyperSave.SetFloat(FloatKeys.floatCoins, 1.5f);
        Assert.Equal(7, HyperSave.GetInt(IntKeys.coins));
        Assert.Equal(1.5f, HyperSave.GetFloat(FloatKeys.floatCoins));
        // Swapping the two ids names a different key, so the id order matters.
        Assert.False(HyperSave.HasPairedIntValue(MixedKeys.RecipeFeeling, 5, 2));
    }

    [Fact]
    public void TheSnapshotPutsBackTheGlobalValuesItHolds()
    {
        Fresh.Start();
        HyperSave.SetInt(IntKeys.coins, 7);
        // Loading before any snapshot was taken leaves the current values unchanged.
        HyperSave.LoadSerializedData();
        Assert.Equal(7, HyperSave.GetInt(IntKeys.coins));

        HyperSave.SetInt(IntKeys.coins, 120);
        HyperSave.SetFloat(FloatKeys.experience, 2.5f);
        HyperSave.SetString(StringKeys.UserName, "Bun");
        HyperSave.SerializeCurrentData();
        HyperSave.SetInt(IntKeys.coins, 5);
        HyperSave.SetFloat(FloatKeys.experience, 9f);
        HyperSave.SetString(StringKeys.UserName, "Other");
        HyperSave.SetInt(IntKeys.gems, 3);
        // Every value changed since the snapshot is put back; gems did not exist when the snapshot
        // was taken, so it keeps 3, because keys the snapshot doesn't hold are left alone.
        HyperSave.LoadSerializedData();

        Assert.Equal(120, HyperSave.GetInt(IntKeys.coins));
        Assert.Equal(2.5f, HyperSave.GetFloat(FloatKeys.experience));
        Assert.Equal("Bun", HyperSave.GetString(StringKeys.UserName));
        Assert.Equal(3, HyperSave.GetInt(IntKeys.gems));
    }

    [Serializable] public class Foreign { public int x = 1; }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    public void ASnapshotHoldingAnotherTypeIsRefusedAndChangesNothing(int payload)
    {
        Fresh.Start();
        // The payload is one of three other serializable shapes: a plain class, a dictionary or a
        // collection.
        object other = payload == 0 ? new Foreign() : payload == 1 ? new Dictionary<int, Foreign>() : new Collection<int> { 1 };
        // Writing under "SD" puts the foreign object where LoadSerializedData reads its snapshot.
        PlayerPrefs.SetString("SD", ByteUtilities.ObjectToByteString(other));
        HyperSave.SetInt(IntKeys.coins, 7);

        Assert.Throws<SerializationException>(() => HyperSave.LoadSerializedData());
        // The refused load must leave earlier values untouched.
        Assert.Equal(7, HyperSave.GetInt(IntKeys.coins));
    }

    [Fact]
    public void DatesSurviveARestartAndAnUpdateKeepsTheOtherDates()
    {
        Fresh.Start();
        var first = new DateTime(2030, 1, 2, 3, 4, 5);
        var later = new DateTime(2031, 6, 7, 8, 9, 10);
        DateEvents.UpdateDatePair("A", first);
        DateEvents.UpdateDatePair("A", later);
        // A new session between the updates makes each later read come from storage, and updating
        // B there must not drop A.
        Fresh.NewSession();
        DateEvents.UpdateDatePair("B", first);
        Fresh.NewSession();

        Assert.Equal(later, DateEvents.GetDate("A"));
        Assert.Equal(first, DateEvents.GetDate("B"));
        // A name that was never set reads as DateTime.MinValue.
        Assert.Equal(DateTime.MinValue, DateEvents.GetDate("C"));
    }
}
