/*
 * Tracks the shop's experience and level, both stored through HyperSave, against a per-level cap
 * in ExpLimits. AddExperience adds experience up to the current cap and raises the change event.
 * Once the cap is reached, it also signals that the shop can evolve. TryLevelUp then moves to the
 * next level and resets experience to zero. SpawnExperience delivers experience through a burst of
 * particles and adds it from a particle callback.
 */
using UnityEngine;
public static class ShopExperience
{  
    /// <summary>
    /// Indexed by CurrentLevel, so the saved level must stay between 0 and 4. Level 0 is capped at
    /// 60 points and level 4 at 120.
    /// </summary>
    public static int[] ExpLimits = new int[] { 60, 80, 90, 100, 120 };

    public static int CurrentLimit
    {
        get { return ExpLimits[CurrentLevel]; }
    }

    public static bool CanLevelUp
    {
        get { return GetExperience() >= CurrentLimit; }
    }

    public static int CurrentLevel
    {
        get { return HyperSave.GetInt(HyperSaveNames.IntKeys.shopLevel); }
        set { HyperSave.SetInt(HyperSaveNames.IntKeys.shopLevel, value); }
    }


    public delegate void ExperienceShopEvent(float quantity);


    public static event ExperienceShopEvent OnExperienceChanged;
    public static event ExperienceShopEvent OnShopLevelChanged;
    public static event ExperienceShopEvent OnReadyToEvolve;

    public static void AddExperience(float quantity)
    {
        // For example, at level 1 with 70 points, adding 20 would give 90, so the stored value is
        // capped at 80.
        if (GetExperience() + quantity < ExpLimits[CurrentLevel])
        {
            HyperSave.SetFloat(HyperSaveNames.FloatKeys.experience, GetExperience() + quantity);
        }
        else
        {
            HyperSave.SetFloat(HyperSaveNames.FloatKeys.experience, ExpLimits[CurrentLevel]);
        }

        // Both paths report the change, and reaching the cap makes the shop ready to evolve.
        if (OnExperienceChanged != null)
        {
            OnExperienceChanged(GetExperience());
        }

        if (GetExperience() >= CurrentLimit)
        {

            if (OnReadyToEvolve != null)
            {
                OnReadyToEvolve(CurrentLevel);
            }
        }

        if (CanLevelUp)
        {
            CanvasManager.instance.EnableEvolution();
        }
    }




    public static bool TryLevelUp()
    {


        // The last level cannot be passed: at level 4, CurrentLevel + 1 is 5, which equals the
        // array length, so the method returns false.
        if (CanLevelUp && CurrentLevel + 1 < ExpLimits.Length)
        {
            HyperSave.SetInt(HyperSaveNames.IntKeys.shopLevel, CurrentLevel + 1);
            HyperSave.SetFloat(HyperSaveNames.FloatKeys.experience, 0);
            if (OnShopLevelChanged != null)
            {
                OnShopLevelChanged(CurrentLevel);
            }

            if (OnExperienceChanged != null)
            {
                OnExperienceChanged(0);
            }

            return true;
        }
        return false;
    }

    public static float GetExperience()
    {
        return HyperSave.GetFloat(HyperSaveNames.FloatKeys.experience);
    }

    public static float GetRangeValue()
    {
        return Mathf.InverseLerp(0, ExpLimits[CurrentLevel], GetExperience());

    }

    static Sprite _ExperienceIcon;

    static Sprite ExperienceIcon
    {
        get
        {
            if (_ExperienceIcon == null)
            {
                _ExperienceIcon = Resources.Load<Sprite>("reputationstar");
            }

            return _ExperienceIcon;
        }
    }

    public static void SpawnExperience(int AmountToGive, Vector3 origin)
    {
        int Bunch = 5;

        // This is integer division, so 23 becomes 4 and any remainder below 5 is dropped.
        AmountToGive /= 5;
        ParticleManager.instance.SpawnBunch(Bunch, origin, ExperienceIcon,
            ParticleManager.eParticleTarget.experience, 0.1f,
            null, () =>
            {
                AddExperience(AmountToGive);
            }, null);
    }
}
