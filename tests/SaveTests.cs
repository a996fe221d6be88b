using UnityEngine;
using Xunit;
using static HyperSaveNames;

public class SaveTests
{
    [Fact]
    public void HyperSaveValuesSurviveANewStartThroughThePrefsFile()
    {
        var file = Play.FreshPrefs();
        PlayerPrefs.FilePath = file;
        HyperSave.SetFixedInt(FixedIntKeys.Slot_, 3, 7);
        HyperSave.SetString(StringKeys.UserName, "Bun");

        PlayerPrefs.FilePath = null;
        Assert.False(HyperSave.HasFixedInt(FixedIntKeys.Slot_, 3));
        PlayerPrefs.FilePath = file;
        Assert.Equal(7, HyperSave.GetFixedInt(FixedIntKeys.Slot_, 3));
        Assert.Equal("Bun", HyperSave.GetString(StringKeys.UserName));
    }
}
