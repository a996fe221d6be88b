/*
 * Checks shop rules directly on components, without loading the scene. The rules covered are
 * ovens, shop experience, shelf slots, the wallet, book prices and request odds, what makes a
 * client happy, how orders are shared over the line, kitchen micro games and vanity items. Each
 * test calls Fresh.Start for an empty save and builds only the GameObjects it needs. Static events
 * are subscribed inside try/finally, so the handlers come off even when an assertion fails.
 * Private members are reached by reflection or through Fresh.Call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static HyperSaveNames;

public class ShopRulesTests
{
    /// <summary>
    /// Client i gets id i and sits at index i, which tests rely on when they pick clients by id or
    /// position.
    /// </summary>
    static ClientsManager Line(int size)
    {
        var manager = new GameObject("Clients").AddComponent<ClientsManager>();
        manager.clients = Enumerable.Range(0, size).Select(i =>
        {
            var client = new GameObject("Client" + i).AddComponent<Client>();
            client.id = i;
            return client;
        }).ToList();
        return manager;
    }

    /// <summary>
    /// Only books 2 through count are written, so OwnBooks(1) writes nothing.
    /// </summary>
    static void OwnBooks(int count)
    {
        for (int book = 2; book <= count; book++) HyperSave.SetFixedInt(FixedIntKeys.Recipe_, book, 1);
    }

    [Fact]
    public void AFinishedOvenKeepsItsPastryUntilTheShelfHasRoom()
    {
        Fresh.Start();
        // Filling slots 0 to 2 leaves no room on the shelf.
        for (int slot = 0; slot < 3; slot++) BreadInventory.SetSlotIngredientType(slot, 1, 0);
        // The saved state says oven 0 is filled and holds a pastry of type 1.
        HyperSave.SetFixedInt(FixedIntKeys.OvenFill_, 0, 1);
        HyperSave.SetFixedInt(FixedIntKeys.OvenBreadValue_, 0, 1);
        var oven = new GameObject("Oven").AddComponent<Oven>();

        // With the shelf full, the tap leaves the pastry in the oven.
        oven.OnTap();
        Assert.True(oven.isFilled);

        BreadInventory.EmptySlot(2);
        // Slot 2 is now the only empty slot, so the tap moves the pastry there and empties the
        // oven.
        oven.OnTap();
        Assert.False(oven.isFilled);
        Assert.Equal(1, BreadInventory.GetSlotIngredientType(2));
    }

    [Fact]
    public void ExperienceUpToTheLimitIsReportedAndReachingItMakesTheShopReadyToEvolve()
    {
        Fresh.Start();
        var canvas = new GameObject("Canvas").AddComponent<CanvasManager>();
        canvas.upgradePanelLetter = new GameObject("Letter");
        canvas.upgradePanelLetter.SetActive(false);
        var changed = new List<float>();
        var ready = new List<float>();
        ShopExperience.ExperienceShopEvent onChanged = changed.Add, onReady = ready.Add;
        ShopExperience.OnExperienceChanged += onChanged;
        ShopExperience.OnReadyToEvolve += onReady;
        try
        {
            ShopExperience.AddExperience(50);
            ShopExperience.AddExperience(30);
            // 50 is reported as is; 50 + 30 = 80 is reported as 60, so the limit is 60, and the
            // ready event fires once, with 0.
            Assert.Equal(new[] { 50f, 60f }, changed);
            Assert.Equal(new[] { 0f }, ready);
            // Reaching the limit shows the upgrade letter.
            Assert.True(canvas.upgradePanelLetter.activeSelf);
        }
        finally
        {
            ShopExperience.OnExperienceChanged -= onChanged;
            ShopExperience.OnReadyToEvolve -= onReady;
        }
    }

    [Fact]
    public void TheServeAllStepWaitsForAClosingThatLeavesNoClient()
    {
        Fresh.Start();
        var manager = Line(1);
        manager.mainClient = manager.clients[0];
        var step = new GameObject("Step").AddComponent<TutorialBlockOnClientsEmpty>();
        // ShopClosed is a private static delegate; invoking it stands for the shop closing.
        var shopClosed = typeof(ClientsManager).GetField("ShopClosed", BindingFlags.NonPublic | BindingFlags.Static);

        step.Trigger();
        ((Delegate)shopClosed.GetValue(null)).DynamicInvoke();
        // While a main client is still set, the step stays active.
        Assert.True(step.gameObject.activeSelf);

        manager.mainClient = null;
        ((Delegate)shopClosed.GetValue(null)).DynamicInvoke();
        // Once no client is left, closing the shop ends the step.
        Assert.False(step.gameObject.activeSelf);
    }

    [Fact]
    public void ShelfSlotsPastTheFirstThreeAreLockedUntilBought()
    {
        Fresh.Start();
        Assert.True(BreadInventory.IsSlotUnlocked(2));
        // Slots 0 to 2 start unlocked; each unlock opens exactly the slot named and no further.
        Assert.False(BreadInventory.IsSlotUnlocked(3));
        BreadInventory.UnlockSlot(3);
        Assert.True(BreadInventory.IsSlotUnlocked(3));
        Assert.False(BreadInventory.IsSlotUnlocked(4));
    }

    [Fact]
    public void APastryGoesToTheLowestEmptySlotAndAFullShelfTakesNone()
    {
        Fresh.Start();
        BreadInventory.SetSlotIngredientType(0, 1, 4);
        BreadInventory.SetSlotIngredientType(2, 2, 3);
        // Slots 0 and 2 are filled, so slot 1 is the lowest empty one.
        Assert.Equal(1, BreadInventory.GetAvaiableSlot());

        BreadInventory.SetSlotIngredientType(1, 1, 0);
        // With slots 0 to 2 full and slot 3 locked, no slot is available and -1 comes back.
        Assert.Equal(-1, BreadInventory.GetAvaiableSlot());
        Assert.False(BreadInventory.AreSlotsAvaiable());

        BreadInventory.EmptySlot(2);
        Assert.Equal(2, BreadInventory.GetAvaiableSlot());
        // The third argument is the subtype; emptying slot 2 resets it from 3 to 0.
        Assert.Equal(0, BreadInventory.GetSlotIngredientSubType(2));
    }

    [Theory]
    [InlineData(eCurrencyType.coin, IntKeys.coins)]
    [InlineData(eCurrencyType.gem, IntKeys.gems)]
    public void SpendingMoreThanTheWalletHoldsFailsAndSpendsNothing(eCurrencyType currency, IntKeys key)
    {
        Fresh.Start();
        HyperSave.SetInt(key, 100);
        // LoadSavedData copies the saved amount into Inventory before any spending.
        Inventory.LoadSavedData();
        var shown = new List<int>();
        Inventory.InventoryEvent show = shown.Add;
        Inventory.CoinCountChanged += show;
        Inventory.GemCountChanged += show;
        try
        {
            // Asking for 101 out of 100 fails, changes nothing and raises no event.
            Assert.False(Inventory.Spend(currency, 101));
            Assert.Equal(100, HyperSave.GetInt(key));
            Assert.True(Inventory.Spend(currency, 100));
            Assert.Equal(0, HyperSave.GetInt(key));
            Assert.Equal(0, currency == eCurrencyType.coin ? Inventory.GetCoinCount() : Inventory.GetGemCount());
            // Both events feed the same list, so exactly one entry (0) shows that only the
            // successful spend raised an event.
            Assert.Equal(new[] { 0 }, shown);
        }
        finally
        {
            Inventory.CoinCountChanged -= show;
            Inventory.GemCountChanged -= show;
        }
    }

    [Theory]
    [InlineData(1, 300)]
    [InlineData(2, 750)]
    [InlineData(3, 1000)]
    public void TheNextBookCostsMoreForEachBookOwned(int owned, int price)
    {
        Fresh.Start();
        OwnBooks(owned);
        // One book owned prices the next at 300, two at 750, three at 1000.
        Assert.Equal(price, Recipes.bookPrice);
    }

    /// <summary>Share of a client's orders that ask for a book not owned yet, by its love level and the books owned.</summary>
    [Theory]
    [InlineData(0, 1, 0.0)]
    [InlineData(1, 1, 0.65)]
    [InlineData(2, 1, 0.85)]
    [InlineData(3, 1, 1.0)]
    [InlineData(4, 1, 1.0)]
    [InlineData(4, 4, 0.0)]
    public void ClientsAskForNewBooksMoreAsTheirLoveOutgrowsTheBooksOwned(int love, int owned, double lockedShare)
    {
        Fresh.Start();
        Line(1);
        OwnBooks(owned);
        HyperSave.SetFixedInt(FixedIntKeys.ClientLoveLevel_, 0, love);

        // With 2000 draws every book must lie from 1 to TotalRecipes, and the share not yet owned
        // must fall within 0.05 of the expected share, for example 0.65 for love 1 with one book
        // owned.
        var books = Enumerable.Range(0, 2000).Select(_ => Recipes.GetNextRandomBook(0)).ToList();
        Assert.Empty(books.Where(book => book < 1 || book > Recipes.TotalRecipes).Distinct());
        Assert.InRange(books.Count(book => !Recipes.IsTypeUnlocked(book)) / 2000.0, lockedShare - 0.05, lockedShare + 0.05);
    }

    [Fact]
    public void CommonRequestsAreMostlyWholePastriesThenColoursShapesAndBoth()
    {
        Fresh.Start();
        // Across 5000 draws the shares are about 90% Result, 2% Color, 2% Shape and 6% ColorShape.
        var drawn = Enumerable.Range(0, 5000).Select(_ => ClientRequestsData.GetCommonRequest()).ToList();
        double Share(eRequests request) => drawn.Count(r => r == request) / 5000.0;

        Assert.InRange(Share(eRequests.Result), 0.88, 0.92);
        Assert.InRange(Share(eRequests.Color), 0.01, 0.03);
        Assert.InRange(Share(eRequests.Shape), 0.01, 0.03);
        Assert.InRange(Share(eRequests.ColorShape), 0.05, 0.07);
    }

    /// <summary>The client's current order is book 1 product 0 (a red bunny), behind an earlier one for book 2 product 5.</summary>
    [Theory]
    [InlineData(eRequests.Book, 1, 8, true)]
    [InlineData(eRequests.Book, 2, 0, false)]
    [InlineData(eRequests.Color, 1, 3, true)]
    [InlineData(eRequests.Color, 1, 1, false)]
    [InlineData(eRequests.Shape, 1, 2, true)]
    [InlineData(eRequests.Shape, 1, 3, false)]
    [InlineData(eRequests.ColorShape, 1, 0, true)]
    [InlineData(eRequests.ColorShape, 1, 6, false)]
    [InlineData(eRequests.ColorShape, 1, 1, false)]
    [InlineData(eRequests.Result, 1, 0, true)]
    [InlineData(eRequests.Result, 1, 3, false)]
    [InlineData(eRequests.LockedColor, 1, 0, false)]
    [InlineData(eRequests.LockedShape, 1, 0, false)]
    [InlineData(eRequests.Any, 2, 5, true)]
    public void AClientIsHappyOnlyWithWhatItsRequestAsksFor(eRequests request, int book, int product, bool happy)
    {
        Fresh.Start();
        var client = Line(1).clients[0];
        // The arrays list the orders earliest first: book 2 product 5 under Result, then the
        // current one, book 1 product 0 under the tested request.
        client.FillData(new[] { 2, 1 }, new[] { 5, 0 }, new[] { eRequests.Result, request });

        // The arguments are the request, the recipe of the current order, the served book's recipe
        // and the served product.
        var args = new object[] { request, Recipes.GetRecipe(client.RecipeType), Recipes.GetRecipe(book), product };
        Assert.Equal(happy, (bool)Fresh.Call(client, "TryToBeHappy", args));
    }

    [Theory]
    [InlineData(5, 8)]
    [InlineData(7, 10)]
    [InlineData(8, 12)]
    [InlineData(10, 14)]
    public void ALineSharesTheOrdersSetForItsSizeAtOneToThreeEach(int size, int orders)
    {
        Fresh.Start();
        PlayerPrefs.SetInt("MAIN_TUTORIAL", 1);
        var manager = Line(ClientsManager.TotalClients);
        // Only clients with ids below size may appear; SetData is private.
        foreach (var client in manager.clients) client.canAppear = client.id < size;

        Fresh.Call(manager, "SetData");

        var line = manager.clients.Where(c => c.canAppear).ToList();
        Assert.Equal(size, line.Count);
        // For example, a line of 5 shares 8 orders and a line of 10 shares 14.
        Assert.Equal(orders, line.Sum(c => c.TotalOrders));
        // Each client gets 1 to 3 orders, with OrdersLeft starting equal to TotalOrders.
        Assert.All(line, c => { Assert.InRange(c.TotalOrders, 1, 3); Assert.Equal(c.TotalOrders, c.OrdersLeft); });
        Assert.All(manager.clients.Skip(size), c => Assert.False(c.gameObject.activeSelf));
    }

    [Fact]
    public void AKitchenPlaysEachListedGameOnceThenTapAndCountsRanksBelowS()
    {
        Fresh.Start();
        new GameObject("Canvas").AddComponent<CanvasManager>();
        foreach (var type in new[] { eMicroTypes.Tap, eMicroTypes.Roll, eMicroTypes.Punch })
        {
            var prefab = new GameObject("MicroGame_" + type);
            prefab.SetActive(false);
            prefab.AddComponent<MicroGame_Base>();
            // Each prefab is registered under the Resources path the kitchen loads its micro games
            // from.
            Resources.Register("MicroGames/MicroGame_" + type, prefab);
        }
        var kitchen = new GameObject("Kitchen").AddComponent<Kitchen>();
        kitchen.MicroGameScreen = new GameObject("Screen").transform;
        Kitchen finished = null;
        kitchen.OnRecipeFinished += k => finished = k;

        // Only Roll and Punch are listed; the loop expects Tap to come third.
        kitchen.InitMicroGame(new List<eMicroTypes> { eMicroTypes.Roll, eMicroTypes.Punch });
        var played = new List<string>();
        var ranks = new[] { eRank.A, eRank.S, eRank.S };
        for (int step = 0; step < 3; step++)
        {
            // Unity's "(Clone)" suffix is stripped so the names compare with the prefab names.
            played.Add(kitchen.currentMicroGame.name.Replace("(Clone)", ""));
            kitchen.currentMicroGame.rank = ranks[step];
            kitchen.MicroEnded(kitchen.currentMicroGame);
            if (step < 2) kitchen.MoveNextStep();
        }
        kitchen.FinishKitchen();

        // Sorting first lets the two listed games be played in either order.
        Assert.Equal(new[] { "MicroGame_Punch", "MicroGame_Roll" }, played.Take(2).OrderBy(n => n));
        Assert.Equal("MicroGame_Tap", played[2]);
        Assert.Equal(ranks, kitchen.ranks);
        // One A among the ranks counts as one rank below S.
        Assert.Equal(1, kitchen.WrongAnswers);
        // FinishKitchen raises OnRecipeFinished with the kitchen itself.
        Assert.Same(kitchen, finished);
    }

    static VanityUnlocker Vanity(eVanityType type)
    {
        var unlocker = new GameObject("Vanity").AddComponent<VanityUnlocker>();
        unlocker.type = type;
        // FillListData loads the item list for the type before anything reads it.
        unlocker.FillListData();
        return unlocker;
    }

    [Fact]
    public void RandomUnlocksGiveEachItemOnceAndAreReadBackPerType()
    {
        Fresh.Start();
        var hats = Vanity(eVanityType.hat);
        // Drawing once per item unlocks every hat once; sorted, they are ids 0 to 5.
        var unlocked = Enumerable.Range(0, hats.TotalItems()).Select(_ => hats.UnlockRandom()).OrderBy(id => id);

        Assert.Equal(Enumerable.Range(0, 6), unlocked);
        // With nothing left locked, UnlockRandom returns -1.
        Assert.Equal(-1, hats.UnlockRandom());
        // A new unlocker reads the unlocks from the save.
        Assert.True(Vanity(eVanityType.hat).AllUnlocked());
        // Clothes still have 14 locked ids, so unlocks are kept per type.
        Assert.Equal(14, Vanity(eVanityType.clothes).LockedIds.Count);
    }

    [Fact]
    public void OnlyAnUnlockedItemIsEquippedAndTheChoiceIsSavedPerType()
    {
        Fresh.Start();
        var clothes = Vanity(eVanityType.clothes);
        Assert.Equal(-1, VanityUnlocker.GetSavedValue(eVanityType.clothes, -1));
        clothes.EquipItem(3);
        // Equipping a locked item leaves the saved choice at the default.
        Assert.Equal(-1, VanityUnlocker.GetSavedValue(eVanityType.clothes, -1));

        clothes.UnlockID(3);
        clothes.EquipItem(3);
        Assert.Equal(3, VanityUnlocker.GetSavedValue(eVanityType.clothes, -1));
        // A new unlocker reads the equipped item from the save, and the hat choice is untouched.
        Assert.Equal(3, Vanity(eVanityType.clothes).EquipedValue);
        Assert.Equal(-1, VanityUnlocker.GetSavedValue(eVanityType.hat, -1));
    }
}
