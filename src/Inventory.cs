/*
 * Keeps the player's coin and gem counts in static fields shared by the whole game, loading them
 * from HyperSave on first use and writing them back after each change. Adding, spending and
 * reloading raise CoinCountChanged or GemCountChanged with the new total. The animated add methods
 * hand the payout to ParticleManager callbacks. The currency-type helpers route coin and gem
 * requests to the matching methods.
 */
using RensaVia.AudioManagement;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static HyperSaveNames;

public class Inventory : MonoBehaviour {

    public delegate void InventoryEvent(int value);

    private static int GoldCount = 0,GemCount = 0;
    /// <summary>
    /// Stays false until LoadSavedData runs. While it is false, SaveData writes nothing, so the
    /// stored totals are not overwritten by the default zeros.
    /// </summary>
    private static bool dataLoaded;
    public static event InventoryEvent CoinCountChanged;
    public static event InventoryEvent GemCountChanged;

    private static Sprite _coinSprite;
    /// <summary>
    /// Loaded from Resources on first access and cached; if the load returns null, the next access
    /// tries again.
    /// </summary>
    public static Sprite coinSprite
    {
        get
        {
            if (_coinSprite == null)
            {
                _coinSprite = Resources.Load<Sprite>("Sprites/gold");
            }
            return _coinSprite;
        }
    }

    private static Sprite _gemSprite;
    public static Sprite gemSprite
    {
        get
        {
            if (_gemSprite == null)
            {
                _gemSprite = Resources.Load<Sprite>("Sprites/gem");
            }
            return _gemSprite;
        }
    }

    void Start () {
        
    }

    /// <summary>
    /// Replaces both cached counts with the stored values and raises both events, gems first.
    /// </summary>
    public static void LoadSavedData()
    {
        
        GoldCount = HyperSave.GetInt(HyperSaveNames.IntKeys.coins);
        GemCount = HyperSave.GetInt(HyperSaveNames.IntKeys.gems);

        if (GemCountChanged != null)
            GemCountChanged(GemCount);

        if (CoinCountChanged != null)
            CoinCountChanged(GoldCount);

        dataLoaded = true;
    }

    static void SaveData()
    {
        if (dataLoaded)
        {
            HyperSave.SetInt(IntKeys.coins, GoldCount);
            HyperSave.SetInt(IntKeys.gems, GemCount);
        }
    }
    public static int GetGemCount()
    {
        // Loading happens here on demand, so the first read of either count pulls both from
        // storage.
        if (!dataLoaded)
            LoadSavedData();

        return GemCount;
    }
    
    public static int GetCoinCount()
    {
        if (!dataLoaded)
            LoadSavedData();

        return GoldCount;
    }

    //This animates the number counting animation for the CURRENCIES COUNTER
    public static void AddAnimatedCoins(int Ammount, Vector3 Position)
    {
        // Sends at most 15 particles. The last particle's callback pays out the amount above 15
        // and its own coin, and each other particle adds 1, so 40 shows 15 particles and adds
        // 26 + 14.
        if (Ammount - 15 > 0)
            ParticleManager.instance.SpawnBunch(15, Position, coinSprite, ParticleManager.eParticleTarget.coins, .1f,
                () =>
                {
                    AddCoins(Ammount - 14);
                }, () =>
                {
                    AddCoins(1);
                });
        else
            ParticleManager.instance.SpawnBunch(Ammount, Position, coinSprite, ParticleManager.eParticleTarget.coins, .1f,
                () =>
                {
                    // With 15 or fewer, there is one particle per unit and each callback adds 1,
                    // so 7 coins spawn 7 particles that add 7 in total.
                    AddCoins(1);
                }, () =>
                {
                    AddCoins(1);
                });
    }
    public static void AddAnimatedGems(int Ammount, Vector3 Position)
    {
        // As with coins, the last particle's callback pays out the amount above 15 and its own gem.
        if (Ammount - 15 > 0)
            ParticleManager.instance.SpawnBunch(15, Position, gemSprite, ParticleManager.eParticleTarget.gems, .1f,
                () =>
                {
                    // With 20 gems, 15 particles spawn; the last pays 20 - 14 = 6 and the other 14
                    // pay 1 each, for a total of 20.
                    AddGem(Ammount - 14);
                }, () =>
                {
                    AddGem(1);
                });
        else 
            ParticleManager.instance.SpawnBunch(Ammount, Position, gemSprite, ParticleManager.eParticleTarget.gems, .1f,
                () =>
                {
                    AddGem(1);
                }, () =>
                {
                    AddGem(1);
                });
    }

	public static void AddCoins (int Ammount) {//This updates the Currency VALUE

        if (!dataLoaded)
            LoadSavedData();

        // The new total is saved before listeners are told, so a handler reading HyperSave sees
        // the updated value.
        GoldCount += Ammount;
        SaveData();

        if (CoinCountChanged != null)
            CoinCountChanged(GoldCount);

        Hyper.Audio.PlaySoundFromCollection(ACollectionType.CoinsSingle);

        // Starts the book tutorial once coins reach Recipes.bookPrice, but only when both
        // TutorialManager flags are set.
        if (TutorialManager.isTutorialOver && TutorialManager.isBookTutorial&& GetCoinCount() >= Recipes.bookPrice)
            TutorialManager.instance.StartBookTutorial();
    }

    public void CanvasAddCoins(int Ammount)
    {
        // Instance entry point that forwards to the static AddCoins.
        AddCoins(Ammount);
    }

    public static bool CanUseCoins(int Price)
    {
        // A price is affordable when the balance stays at or above zero, so 30 coins cover a price
        // of 30 but not 31.
        return GoldCount - Price >= 0;
    }

	public static bool PurchaseWithCoins (int Price) {
		if (CanUseCoins (Price)) {
			// Deducts, notifies, then saves; a failed check changes nothing and returns false.
			GoldCount -= Price;
            if (CoinCountChanged != null)
                CoinCountChanged(GoldCount);
            SaveData();
            return true;
		}

		return false;
	}


    public static void AddGem(int Ammount)
    {//This updates the Currency VALUE

        if (!dataLoaded)
            LoadSavedData();

        GemCount += Ammount;
        SaveData();

        if (GemCountChanged != null)
            GemCountChanged(GemCount);
    }

    public static bool CanUseGems(int Price)
    {
        return GemCount - Price >= 0;
    }

    public static bool PurchaseWithGems(int Price)
    {
        if (CanUseGems(Price))
        {
            GemCount -= Price;
            if (GemCountChanged != null)
                GemCountChanged(GemCount);
            SaveData();
            return true;
        }

        return false;
    }

    public static void UpdateData()
    {
        if (!dataLoaded)
            LoadSavedData();

        // Re-sends both current totals to the listeners without changing them.
        if (GemCountChanged != null)
            GemCountChanged(GemCount);

        if (CoinCountChanged != null)
            CoinCountChanged(GoldCount);
    }
    
    public static string GetEmojiCode(eCurrencyType type)
    {
        // Returns a TextMeshPro sprite tag for the currency; any type other than coin falls back
        // to the gem tag.
        switch (type)
        {
            case (eCurrencyType.coin):
                return "<sprite=29>";
            case (eCurrencyType.gem):
                return "<sprite=26>";
        }

        return "<sprite=26>";
    }

    public static bool CanSpend(eCurrencyType type,int Price)
    {
        // Types other than coin and gem, free included, return false.
        switch (type)
        {
            case (eCurrencyType.coin):
                return CanUseCoins(Price);
            case (eCurrencyType.gem):
                return CanUseGems(Price);
        }
        return false;
    }
    
    public static bool Spend(eCurrencyType type, int Price)
    {
        switch (type)
        {
            case (eCurrencyType.coin):
                return PurchaseWithCoins(Price);
            case (eCurrencyType.gem):
                return PurchaseWithGems(Price);
            // Spending free currency succeeds and changes neither balance.
            case (eCurrencyType.free):
                return true;
        }
        return false;
    }
}
