/*
 * Shows shop experience on a slider that eases toward the value from ShopExperience. Start draws
 * the current value at once and subscribes to the experience and level events. Each change sets a
 * new target, and FixedUpdate moves the shown value 0.01 per tick until it matches; going from 0.2
 * to 0.5 takes 30 ticks.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ExperienceBar : MonoBehaviour
{
    public Slider ExpFill;
    public TextMeshProUGUI LevelLabel;

    float TargetExp = 0f;
    float fakeValue = 0f;

    bool UpdateExp = false;

    void Start()
    {
        fakeValue = ShopExperience.GetRangeValue();
        TargetExp = fakeValue;
        DrawExperience();
        LevelLabel.text = ShopExperience.CurrentLevel.ToString();
        // These subscriptions are removed in OnDestroy.
        ShopExperience.OnExperienceChanged += UpdateBar;
        ShopExperience.OnReadyToEvolve += DrawReadyToEvolve;
        ShopExperience.OnShopLevelChanged += OnEvolution;
    }

    void OnDestroy()
    {
        ShopExperience.OnExperienceChanged -= UpdateBar;
        ShopExperience.OnReadyToEvolve -= DrawReadyToEvolve;
        ShopExperience.OnShopLevelChanged -= OnEvolution;
    }

    public void UpdateBar(float value)
    {
        TargetExp = ShopExperience.GetRangeValue();
        UpdateExp = true;
    }

    public void DrawReadyToEvolve(float value)
    {
        Debug.Log("Ready to evolve");
    }

    public void TryEvolve()
    {
        ShopExperience.TryLevelUp();
    }

    public void OnEvolution(float value)
    {
        // The argument is ignored; UpdateBar reads the range value again.
        UpdateBar(0);
        LevelLabel.text = ShopExperience.CurrentLevel.ToString();
    }

    void DrawExperience()
    {
        // Maps progress from 0 to 1 onto 0.08 to 0.91 of the slider, so 0.5 gives 0.495.
        ExpFill.value = Mathf.Lerp(0.08f, 0.91f, fakeValue);
    }

    void FixedUpdate()
    {
        if (UpdateExp)
        {
            // Once the target is reached, ticking stops until the next change sets UpdateExp
            // again.
            if (Mathf.Approximately(fakeValue, TargetExp))
            {
                UpdateExp = false;
                return;
            }

            fakeValue = Mathf.MoveTowards(fakeValue, TargetExp, 0.01f);

            DrawExperience();
        }
    }
}
