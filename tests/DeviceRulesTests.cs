/*
 * Checks the game's device-side classes directly, without the command player. Each test begins
 * with Fresh.Start, builds the objects it needs by hand and advances time with Loop.Run. The popup
 * tests share one fixture: a controller with two popups whose open and close are short Animator
 * states, observed through their CanvasGroup alpha.
 */
using System;
using System.Linq;
using RensaVia.CentrilizedManager;
using UnityEngine;
using VoxelBusters.NativePlugins;
using Xunit;

public class DeviceRulesTests
{
    /// <summary>
    /// A language chosen in the game wins over the device's. French is chosen in the third row, yet
    /// the text comes back in English, the fallback the test name gives for an unsupported
    /// language.
    /// </summary>
    [Theory]
    [InlineData(null, SystemLanguage.Spanish, "Sí")]
    [InlineData(SystemLanguage.English, SystemLanguage.Spanish, "Yes")]
    [InlineData(SystemLanguage.French, SystemLanguage.Spanish, "Yes")]
    public void TextsComeInTheChosenLanguageElseTheDevicesAndInEnglishWhenUnsupported(SystemLanguage? chosen, SystemLanguage device, string yes)
    {
        Fresh.Start();
        Application.systemLanguage = device;
        if (chosen.HasValue) LanguageWizard.SetLanguage(chosen.Value);

        Assert.Equal(yes, LanguageWizard.GetGameText("Exit_Yes"));
        // Looking the row up by name and by its generated row id must give the same text.
        Assert.Equal(yes, LanguageWizard.GetGameText(Google2u.Game.rowIds.Exit_Yes));
    }

    [Fact]
    public void EachLanguageChangeLoadsThatLanguagesFont()
    {
        // Every SetLanguage call swaps the current font, including the switch back to English.
        Fresh.Start();
        LanguageWizard.SetLanguage(SystemLanguage.Japanese);
        Assert.Equal("Boku2-Bold SDF", LanguageWizard.CurrentFont.name);
        LanguageWizard.SetLanguage(SystemLanguage.Korean);
        Assert.Equal("Typo_DodamM SDF", LanguageWizard.CurrentFont.name);
        LanguageWizard.SetLanguage(SystemLanguage.English);
        Assert.Equal("FinkHeavy SDF", LanguageWizard.CurrentFont.name);
    }

    [Fact]
    public void AMissingKeyShowsTheNotLocalizedMark()
    {
        Fresh.Start();
        LanguageWizard.SetLanguage(SystemLanguage.Spanish);
        // All three text tables return the same mark for a row they lack.
        Assert.Equal("??? KEY NOT LOCALIZAED", LanguageWizard.GetGameText("No_Such_Row"));
        Assert.Equal("??? KEY NOT LOCALIZAED", LanguageWizard.GetTutorialText("No_Such_Row"));
        Assert.Equal("??? KEY NOT LOCALIZAED", LanguageWizard.GetTrinketText("No_Such_Row"));
    }

    /// <summary>
    /// Builds a popup under the given parent, with the CanvasGroup whose alpha the tests read and
    /// an Animator with an open and a close state, each 0.1 long. Every Loop.Run(0.2f) below
    /// therefore outlasts one of them.
    /// </summary>
    static T Popup<T>(string name, Transform parent) where T : NavigationItem
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        go.AddComponent<CanvasGroup>();
        var animator = go.AddComponent<Animator>();
        animator.AddState("open", 0.1f, null, null, ScriptableObject.CreateInstance<NavItemOpenLink>());
        animator.AddState("close", 0.1f, null, null, ScriptableObject.CreateInstance<NavItemCloseLink>());
        return go.AddComponent<T>();
    }

    static float Alpha(NavigationItem item) => item.GetComponent<CanvasGroup>().alpha;

    static PopupNavigationController Stack(out AlertPopup alert, out ConfirmationPopup exit)
    {
        var stack = new GameObject("PopupNavigation").AddComponent<PopupNavigationController>();
        alert = Popup<AlertPopup>("Alert", stack.transform);
        exit = Popup<ConfirmationPopup>("AppExitPopup", stack.transform);
        // Init runs only after both popups are parented under the controller.
        stack.Init();
        return stack;
    }

    [Fact]
    public void APushedPopupCoversTheTopOneWhichReopensWhenItIsPopped()
    {
        Fresh.Start();
        var stack = Stack(out var below, out var above);
        bool belowClosed = false, aboveClosed = false;
        below.SetOpenCloseCallbacks(null, () => belowClosed = true);
        above.SetOpenCloseCallbacks(null, () => aboveClosed = true);

        // Popping the only popup on the stack leaves it shown: its alpha stays 1, and the last
        // assertion confirms its close callback never ran.
        stack.PushNavigationItem(below);
        stack.PopNavigationItem();
        Loop.Run(0.2f);
        Assert.Equal(1f, Alpha(below));

        stack.PushNavigationItem(above);
        Loop.Run(0.2f);
        Assert.Equal(0f, Alpha(below));
        Assert.Equal(1f, Alpha(above));

        stack.PopNavigationItem();
        Loop.Run(0.2f);
        Assert.Equal(0f, Alpha(above));
        Assert.Equal(1f, Alpha(below));
        Assert.True(aboveClosed);
        Assert.False(belowClosed);
    }

    [Fact]
    public void ALoadedPopupIsDestroyedOnlyWhenItsOwnCloseEnds()
    {
        Fresh.Start();
        var stack = Stack(out _, out var exit);
        // Resources.Register puts the prefab where GetPopup can load it by the "Popups/" path, and
        // a loaded popup is expected to be Disposable.
        Resources.Register("Popups/Note", Popup<AlertPopup>("Note", null).gameObject);
        var note = stack.GetPopup<AlertPopup>("Note");
        Assert.Equal(MemoryPopupType.Disposable, note.memoryType);
        bool closed = false;
        note.SetOpenCloseCallbacks(null, () => closed = true);

        // Covered by another popup, it comes back when that one is popped.
        stack.PushNavigationItem(note);
        Loop.Run(0.2f);
        stack.PushNavigationItem(exit);
        Loop.Run(0.2f);
        stack.PopNavigationItem();
        Loop.Run(0.2f);
        // Being covered and uncovered must not destroy it. The comparison uses Unity's overloaded
        // equality, which reports a destroyed object as null.
        Assert.True(note != null);
        Assert.Equal(1f, Alpha(note));

        // On top when all close, it plays its close to the end.
        stack.CloseAll();
        Loop.Run(0.2f);
        Assert.True(closed);
        // It is destroyed only once its own close has finished.
        Assert.True(note == null);
    }

    [Fact]
    public void TheBackKeyClosesTheTopPopupOrElseTogglesTheExitQuestion()
    {
        Fresh.Start();
        var stack = Stack(out var alert, out var exit);
        stack.PushNavigationItem(alert);
        Loop.Run(0.2f);

        // With the alert on top, the first Escape closes it, the second opens the exit question
        // and the third closes it again. None of them quits.
        foreach (var (alertShown, exitShown) in new[] { (0f, 0f), (0f, 1f), (0f, 0f) })
        {
            Input.PressKey(KeyCode.Escape);
            Loop.Run(0.2f);
            Assert.Equal(alertShown, Alpha(alert));
            Assert.Equal(exitShown, Alpha(exit));
        }
        Assert.False(Loop.quitRequested);
    }

    [Theory]
    [InlineData(false, 60, 1)]
    [InlineData(true, 60, 0)]
    [InlineData(false, -60, 0)]
    public void ANotificationIsScheduledOnlyUnlockedAndInTheFuture(bool locked, int seconds, int scheduled)
    {
        Fresh.Start();
        // A set NOTIFLOCK key blocks scheduling, as does a time in the past (the -60 row).
        if (locked) PlayerPrefs.SetInt("NOTIFLOCK", 1);
        var notifications = new GameObject("Notifications").AddComponent<NotificationManager>();

        notifications.CreateNotification(seconds, "", "Bunny Buns");

        var all = NPBinding.NotificationService.Scheduled;
        Assert.Equal(scheduled, all.Count);
        Assert.All(all, n =>
        {
            Assert.False(string.IsNullOrEmpty(n.AlertBody));
            // The fire date may fall up to 5 seconds short of the request, which covers the time
            // between scheduling and this check.
            Assert.InRange((n.FireDate - DateTime.Now).TotalSeconds, seconds - 5, seconds);
        });
    }

    [Theory]
    [InlineData(false, 90, new[] { 1.5, 6, 12, 24, 168 })]
    [InlineData(true, 90, new double[0])]
    [InlineData(false, -5, new double[0])]
    public void PauseSetsTheWakeUpRemindersWhenNotificationsAreOnAndResumeCancelsThem(bool off, int minutes, double[] hours)
    {
        Fresh.Start();
        // Storing 1 under NOTIF_ON_ turns notifications off, so that row expects nothing to be
        // scheduled.
        if (off) PlayerPrefs.SetInt("NOTIF_ON_", 1);
        // 90 minutes gives the first reminder at 1.5 hours; the others follow at 6, 12, 24 and 168
        // hours. A next-client time 5 minutes in the past leaves the whole list empty, the fixed
        // reminders included.
        ClientsManager.NextClientTime = DateTime.Now.AddMinutes(minutes);
        var hyper = new GameObject("Hyper");
        var notifications = hyper.AddComponent<NotificationManager>();
        hyper.AddComponent<HyperManager>().notifications = notifications;

        Loop.ApplicationPause(true);
        var after = NPBinding.NotificationService.Scheduled.Select(n => (n.FireDate - DateTime.Now).TotalHours).ToList();
        Assert.Equal(hours.Length, after.Count);
        // Each value may be up to 0.01 hour, about 36 seconds, below its target.
        for (int i = 0; i < hours.Length; i++) Assert.InRange(after[i], hours[i] - 0.01, hours[i]);

        Loop.ApplicationPause(false);
        Assert.Empty(NPBinding.NotificationService.Scheduled);
    }

    [Fact]
    public void TheNextClientReminderIsSetOnPauseAndClearedOnResume()
    {
        Fresh.Start();
        ClientsManager.NextClientTime = DateTime.Now.AddMinutes(90);
        // HyperNotifications on its own schedules only the next-client reminder, so exactly one
        // entry is expected.
        new GameObject("Hyper").AddComponent<HyperNotifications>();

        Loop.ApplicationPause(true);
        Assert.InRange((Assert.Single(NPBinding.NotificationService.Scheduled).FireDate - DateTime.Now).TotalMinutes, 89, 90);
        Loop.ApplicationPause(false);
        Assert.Empty(NPBinding.NotificationService.Scheduled);
    }

    [Fact]
    public void SharingStartsOffAndTheChoiceIsKeptAcrossARestart()
    {
        Fresh.Start();
        Assert.False(SocialShareState.socialShareEnabled);
        Assert.True(PlayerPrefs.HasKey(SocialShareState.SOCIAL_SHARE_ENABLED_KEY));

        SocialShareState.socialShareEnabled = true;
        Fresh.NewSession();
        Assert.True(SocialShareState.socialShareEnabled);

        // A stored 2 reads back as off after a restart.
        PlayerPrefs.SetInt(SocialShareState.SOCIAL_SHARE_ENABLED_KEY, 2);
        Fresh.NewSession();
        Assert.False(SocialShareState.socialShareEnabled);
    }
}
