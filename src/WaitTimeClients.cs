/*
 * Countdown shown while the bakery is closed. Enable stores the opening time and shows the object,
 * and FixedUpdate redraws the localized labels on every tick, measured against the device clock.
 * More than 10 minutes left shows whole minutes, and 1 to 10 minutes shows total seconds. The bell
 * is shown once none of the three tutorial flags is set.
 */
using System;
using UnityEngine;
using TMPro;

public class WaitTimeClients : MonoBehaviour
{
    /// <summary>
    /// The localized text is read again on every access, so a language change shows on the next
    /// tick.
    /// </summary>
    string Close { get { return LanguageWizard.GetGameText("Bakery_Closed"); } }
    string OpensIn { get { return LanguageWizard.GetGameText("Bakery_Open");  } }

    string TimeMinutes { get { return (" " + LanguageWizard.GetGameText("Bakery_minutes")); } }
    string TimeSeconds { get { return (" " + LanguageWizard.GetGameText("Bakery_seconds")); } }

    DateTime nextTriggerTime;
    public TextMeshPro label;
    public TextMeshPro CloseLabel;
    public GameObject Bell;

    public void Enable(DateTime NextTriggerTime)
    {
        nextTriggerTime = NextTriggerTime;
        gameObject.SetActive(true);
    }

    public void Disable()
    {
        gameObject.SetActive(false);
        // Disabling also hides the bell.
        Bell.SetActive(false);
    }

    private void FixedUpdate()
    {
        TimeSpan Diff = (nextTriggerTime - System.DateTime.Now);

        // Whole minutes of the wait, hours included: 1 hour 5 minutes shows 65.
        int minutes = (int)Diff.TotalMinutes;
        // The cast truncates toward zero, so under a minute left gives 0 and takes the else
        // branch.
        if (minutes > 0)
        {
            if (minutes > 10)
            {
                label.text = OpensIn + " " + minutes + TimeMinutes;
            }
            else
            {
                // F0 rounds to whole seconds, so 539.6 shows as 540.
                label.text = OpensIn + " " + Diff.TotalSeconds.ToString("F0") + TimeSeconds;
            }
            CloseLabel.text = Close;

            if (!TutorialManager.isIntroTutorial
                && !TutorialManager.isSecondTutorial
                && !TutorialManager.isRankingTutorial
                && !Bell.activeSelf)
            {
                Bell.SetActive(true);
            }
        }
        else
        {
            // Seconds is only the seconds part of the span: 30.5 seconds left shows 30, and 5
            // seconds past the opening time shows -5.
            label.text = OpensIn + " " + Diff.Seconds + TimeSeconds;
            CloseLabel.text = Close;
        }
    }
}
