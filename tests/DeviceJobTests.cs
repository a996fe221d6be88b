using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Settings, notifications, sharing, rating and links, the rewarded cookie, the back key and the camera drag, played through the stand-in player from a save.</summary>
public class DeviceJobTests : JobTest
{
    [Fact]
    public void TheMenusTogglesSliderAndLanguageChangeTheirIconsTextsAndSavedSettings()
    {
        var save = Save();
        var output = Run(save, "wait 1", "tap MenuButton", "tap MusicToggle", "tap SoundToggle", "tap NotificationsToggle",
            "slide VolumeSlider 0.5", "choose LanguageDropdown 1", "show SettingsMenu", "tap MenuButton", "show SettingsMenu", "show AudioManager");

        var menu = After(output, "show SettingsMenu");
        // Show indents two spaces per depth, so each toggle sits directly under SettingsMenu, with
        // its On and Off children two levels deep and the label three levels deep. "Apagado" and
        // "Ajustes" come from choosing dropdown entry 1, which the save records as Spanish.
        Assert.Equal(3, Regex.Matches(menu, "Toggle isOn=False\n.*\n    On \\(inactive\\).*\n.*\n    Off sprite=Off\n      Label text=\"Apagado\"").Count);
        Assert.Contains("Title text=\"Ajustes\"", menu);
        Assert.Contains("VolumeSlider value=0.5", menu);
        Assert.StartsWith("\nSettingsMenu (inactive)", After(output, "show SettingsMenu", 1));
        Assert.Contains("clip=BGOpen playing=True", After(output, "show AudioManager"));
        // Switching a setting off stores 1 under its key, which is why a save with MUSIC_ON_ 1
        // starts with music off.
        foreach (var key in new[] { "MUSIC_ON_", "SFX_ON_", "NOTIF_ON_" })
            Assert.Equal("1", Saved(save, key));
        Assert.Equal("0.5", Saved(save, "MUSIC"));
        Assert.Equal(((int)UnityEngine.SystemLanguage.Spanish).ToString(), Saved(save, "SAVED_LANGUAGE"));
    }

    [Fact]
    public void PauseSchedulesTheWakeUpRemindersFromTheNextClientTimeAndResumeCancelsThem()
    {
        var next = DateTime.Now.AddMinutes(30);
        var output = Run(Save("NEXT_CLIENT_DATE", next), "wait 1", "pause", "resume");

        // The fire time is printed as "yyyy-MM-dd HH:mm:ss", which contains a space, so the
        // pattern captures two runs of non-space characters.
        var times = Regex.Matches(After(output, "pause"), @"\[Notification\] scheduled (\S+ \S+)")
            .Select(m => DateTime.ParseExact(m.Groups[1].Value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)).ToList();
        // The first reminder is the saved next-client time; the rest are fixed offsets of 6, 12
        // and 24 hours and 7 days from the pause.
        var expected = new[] { next, DateTime.Now.AddHours(6), DateTime.Now.AddHours(12), DateTime.Now.AddHours(24), DateTime.Now.AddDays(7) };
        Assert.Equal(expected.Length, times.Count);
        for (int i = 0; i < times.Count; i++)
            Assert.InRange((times[i] - expected[i]).TotalMinutes, -2, 2);
        Assert.EndsWith("[Notification] cancelled all\n", After(output, "resume"));
    }

    [Fact]
    public void SharingThePhotoHidesTheButtonsTakesTheShotFlashesAndOpensTheShareSheet()
    {
        var output = Run(Save(), "wait 1", "tap AlbumButton", "tap SharePhotoButton", "show PhotoAlbum", "wait 1", "show PhotoAlbum");

        var shot = After(output, "tap SharePhotoButton");
        Assert.Contains("[ScreenTaker] captured", shot);
        Assert.Contains("FLASHING SOUND", shot);
        Assert.Contains("SharePhotoButton (inactive)", After(output, "show PhotoAlbum"));
        Assert.Contains("ShareLogo sprite", After(output, "show PhotoAlbum"));
        // The second "wait 1" is the one after the photo was taken, so the share sheet opens about
        // a second after the shot.
        Assert.Matches("\\[Share\\] share sheet opened: \".+\"", After(output, "wait 1", 1));
        Assert.Contains("SharePhotoButton sprite", After(output, "show PhotoAlbum", 1));
    }

    [Fact]
    public void TheRateButtonAsksForAReviewAndEachSocialButtonOpensItsAddress()
    {
        string[] social = { "Twitter", "Facebook", "Instagram", "TikTok", "Youtube", "Rensavia" };
        var output = Run(Save(), new[] { "wait 1", "tap MenuButton", "tap RateButton" }.Concat(social.Select(s => "tap " + s + "Button")).ToArray());

        Assert.Contains("[Rate] store review asked", After(output, "tap RateButton"));
        // Regex.Match gives an empty group value when nothing matches, so a button that opened no
        // address turns up as "" in the list.
        var urls = social.Select(s => Regex.Match(After(output, "tap " + s + "Button"), @"\[URL\] opened (\S+)").Groups[1].Value).ToList();
        // The Distinct count then requires all six addresses to differ.
        Assert.DoesNotContain("", urls);
        Assert.Equal(social.Length, urls.Distinct().Count());
    }

    [Fact]
    public void TheCookieAppearsAfterItsWaitPaysItsAdWith70CoinsAndComesBack45MinutesLater()
    {
        var save = Save();
        // The cookie is hidden at one second and shown by 31 seconds. Tapping it plays the ad and
        // pays 70 coins, and the return time it saves must lie 44 to 46 minutes ahead.
        var output = Run(save, "wait 1", "show Cookie", "wait 30", "show Cookie", "tap Cookie", "wait 2", "show Cookie", "show CoinLabel");

        Assert.Contains("Cookie (inactive)", After(output, "show Cookie"));
        Assert.StartsWith("\nCookie sprite", After(output, "show Cookie", 1));
        Assert.Contains("[Ads] rewarded video shown", After(output, "tap Cookie"));
        Assert.Contains("Cookie (inactive)", After(output, "show Cookie", 2));
        Assert.Contains("CoinLabel text=\"70\"", output);
        Assert.InRange((DateTime.Parse(Saved(save, "COOKIEDAD")) - DateTime.Now).TotalMinutes, 44, 46);
    }

    [Fact]
    public void TheBackKeyClosesTheOpenWindowOnlyElseAsksToExitWhereNoClosesTheQuestionAndYesQuits()
    {
        // The first Escape only closes the settings menu. The second opens the exit question, "No"
        // closes it, and the third Escape reopens it for "Yes".
        var output = Run(Save(), "wait 1", "tap MenuButton", "key Escape", "show SettingsMenu", "show AppExitPopup", "key Escape", "show AppExitPopup",
            "tap ExitNoButton", "show AppExitPopup", "key Escape", "tap ExitYesButton", "show CoinLabel");
        Assert.StartsWith("\nSettingsMenu (inactive)", After(output, "show SettingsMenu"));
        Assert.StartsWith("\nAppExitPopup (inactive)", After(output, "show AppExitPopup"));
        Assert.StartsWith("\nAppExitPopup sprite", After(output, "show AppExitPopup", 1));
        Assert.StartsWith("\nAppExitPopup (inactive)", After(output, "show AppExitPopup", 2));
        Assert.Contains("[Application] quit", After(output, "tap ExitYesButton"));
        // Main stops reading commands once Loop.quitRequested is set, so after a quit the last
        // command is never echoed.
        Assert.DoesNotContain("> show CoinLabel", output);
    }

    [Fact]
    public void DraggingTheSceneMovesTheCameraTheOtherWaySlidesOnAndStopsAtItsLimit()
    {
        var output = Run(Save(), "show Main Camera", "drag CameraDragArea MenuButton", "show Main Camera", "wait 1", "show Main Camera",
            "drag CameraDragArea MenuButton", "drag CameraDragArea MenuButton", "wait 1", "show Main Camera");

        // The captured number is the x part of the printed Vector3.
        var x = Regex.Matches(output, @"Main Camera position=\(([-\d.]+)")
            .Select(m => float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToList();
        Assert.Equal(0f, x[0]);
        // Dragging the area towards the menu button moves the camera the other way. Right after
        // the drag it sits between -40 and -50 and keeps sliding for the next second, and two more
        // drags pin it at the -100 limit.
        Assert.InRange(x[1], -50f, -40f);
        Assert.True(x[2] < x[1]);
        Assert.Equal(-100f, x[3]);
    }
}
