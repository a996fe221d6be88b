using System;
using Xunit;

/// <summary>Saving, customers, the bell, baking, serving, recipe books and the kitchen, played through the stand-in player from a save.</summary>
public class BakeryJobTests : JobTest
{
    [Fact]
    public void SavedProgressShowsAgainAfterAQuitAndANewStart()
    {
        // MUSIC_ON_ set to 1 is expected to show the music toggle off, the same stored value the
        // settings test finds after switching music off. ClientLove_2 at 10 is expected to fill
        // half the love bar, printed as "0.5" by the "0.##" format. A closing time 30 minutes
        // ahead keeps the "opens in" countdown on screen.
        var save = Save("coins", 123, "gems", 7, "Slot_3", 1, Shelf(3, 4), "Recipe_2", 1, "ClientShown_2", 1, "ClientLove_2", 10,
            "Client_2Gift_0", 1, "Hats_1", 1, "Hats_-1", 1, "MUSIC_ON_", 1, "SAVED_LANGUAGE", 34, "NEXT_CLIENT_DATE", DateTime.Now.AddMinutes(30));
        string[] look = { "wait 1", "show CurrencyUI", "show ShelfPastry_3", "show Bunny/Hat", "show OpensIn", "show MusicToggle",
            "tap GiftLogButton", "show GiftLine_2/LoveBar/LoveFill", "show GiftSlot_2_0/Gift", "tap RecipeBookButton", "wait 0.5", "show Locked_2" };

        // Both runs read the same save, so any key the first run rewrites would change what the
        // second one shows.
        foreach (var run in new[] { Run(save, look), Run(save, look) })
        {
            Assert.Contains("CoinLabel text=\"123\"", run);
            Assert.Contains("GemLabel text=\"7\"", run);
            Assert.Contains("ShelfPastry_3 sprite=Cute_Heart_Purple", run);
            Assert.Contains("Hat sprite=Hat_1", run);
            Assert.Contains("OpensIn text=\"Abrimos en:", run);
            // The assertion is scoped to the output after the command, because "isOn=False" could
            // come from any other toggle elsewhere in the run.
            Assert.Contains("isOn=False", After(run, "show MusicToggle"));
            Assert.Contains("fill=0.5", After(run, "show GiftLine_2/LoveBar/LoveFill"));
            Assert.Contains("Gift sprite=Gift_0", run);
            Assert.Contains("Locked_2 (inactive)", run);
        }
    }

    [Fact]
    public void TheLastClientLeavingClosesTheShopWithACountdownAndItReopensWhenTheTimeHasPassed()
    {
        // The shelf holds the pastry the only client asks for, so one drag serves it; when that
        // last client leaves, the shop is expected to close.
        var save = Save(Client(1, 5), Shelf(0, 5));
        var visit = InCulture("en_US", () => Run(save, "wait 3", "show Bubble/ResultRequest", "show BalloonText", "drag ShelfPastry_0 DropArea_0", "wait 6", "show Door"));

        Assert.Contains("ResultRequest sprite=Cute_Heart_Orange", visit);
        Assert.Matches("BalloonText text=\".+\"", visit);
        var door = After(visit, "show Door");
        Assert.Contains("triggers=Close", door);
        Assert.Contains("DoorLight (inactive)", door);
        // The pattern accepts 230 to 249 seconds, which is a countdown of about four minutes less
        // the seconds the run itself took.
        Assert.Matches("OpensIn text=\"Opens in: 2[34][0-9] s\"", door);
        // The closing time saved on a device in one language is read on it in another.
        Assert.Matches("OpensIn text=\"Opens in: 2[34][0-9] s\"", InCulture("de_DE", () => Run(save, "wait 1", "show OpensIn")));

        // Moving the saved closing time a minute into the past makes the next start find it
        // expired: the door opens, the wait label hides and a client asks again.
        Write(save, "NEXT_CLIENT_DATE", DateTime.Now.AddMinutes(-1));
        var reopened = Run(save, "wait 3", "show Door", "show Bubble/ResultRequest");
        Assert.Matches("Door triggers=.*Open", reopened);
        Assert.Contains("WaitTime (inactive)", reopened);
        Assert.Contains("ResultRequest sprite=Cute_", reopened);
    }

    [Fact]
    public void TheClosedShopsBellCosts150OrAnAdThenItsEffectOpensTheShop()
    {
        // LAST_BELL_DATE still in the future is what sends the bell down the paid path; the second
        // save below puts it a minute in the past to get the free ad instead. Here 400 coins minus
        // the 150 price leaves 250.
        var paid = Save("coins", 400, "NEXT_CLIENT_DATE", DateTime.Now.AddMinutes(30), "LAST_BELL_DATE", DateTime.Now.AddMinutes(30));
        var output = Run(paid, "wait 1", "show BellButton", "tap BellButton", "show CoinLabel", "show BellEffect", "show Door",
            "wait 2", "show BellEffect", "show Door", "wait 2", "show Bubble/ResultRequest");

        Assert.Contains("PriceLabel text=\"<sprite=0>150\"", After(output, "show BellButton"));
        Assert.Contains("AdLabel (inactive)", After(output, "show BellButton"));
        Assert.Contains("CoinLabel text=\"250\"", output);
        Assert.DoesNotContain("BellRing (inactive)", After(output, "show BellEffect"));
        // "WaitTime" followed directly by a newline means the countdown object is still active and
        // reports no fields right after the ring. The second show, two seconds later, finds the
        // door opened.
        Assert.Contains("WaitTime\n", After(output, "show Door"));
        Assert.Contains("BellRing (inactive)", After(output, "show BellEffect", 1));
        Assert.Matches("triggers=.*Open", After(output, "show Door", 1));
        Assert.Contains("ResultRequest sprite=Cute_", output);

        // The ad path leaves the coins at 400 and still opens the door.
        var ad = Save("coins", 400, "NEXT_CLIENT_DATE", DateTime.Now.AddMinutes(30), "LAST_BELL_DATE", DateTime.Now.AddMinutes(-1));
        output = Run(ad, "wait 1", "show AdLabel", "tap BellButton", "wait 1", "show Door", "show CoinLabel");
        Assert.Contains("AdLabel text=\"AD\"", output);
        Assert.Contains("[Ads] rewarded video shown", After(output, "tap BellButton"));
        Assert.Matches("triggers=.*Open", After(output, "show Door"));
        Assert.Contains("CoinLabel text=\"400\"", output);
    }

    [Fact]
    public void APastryBakedWithTapsGoesToTheFirstFreeShelfSlotAndIntoTheBook()
    {
        // Slot 0 is filled first, so the baked pastry must land in slot 1, the first free one.
        var save = Save(Shelf(0, 0));
        var output = Run(save, "wait 3", Bake(1, 2), "show ShelfPastry_1", "tap RecipeBookButton", "wait 0.5", "show Pastry_1_5");

        Assert.Contains("ShelfPastry_1 sprite=Cute_Heart_Orange", output);
        Assert.Contains("Pastry_1_5 sprite=Cute_Heart_Orange", output);
        // The test expects the baked pastry to be written under this key as well as shown on its
        // book page.
        Assert.Equal("1", Saved(save, "PASTRIE_UNLOCKED_BOOK_1_5"));
    }

    [Fact]
    public void AWrongPastryMakesTheClientSadTheRightOnePaysAndTheBunnyEatsWhatIsThrownAway()
    {
        // The client carries two orders, and the shelves hold a wrong pastry (slot 0), the right
        // one for the second order (slot 1) and a spare (slot 2) that is thrown to the bunny. The
        // ten taps pick the flying coin clones; Commands.Find prefers an active clone, so each tap
        // reaches one still on screen.
        var save = Save(Client(1, 3, 5), Shelf(0, 0), Shelf(1, 3), Shelf(2, 1));
        var output = Run(save, "wait 3", "show Bubble", "drag ShelfPastry_0 DropArea_0", "show SadExpression", "wait 2", "show Bubble/ResultRequest",
            "drag ShelfPastry_2 MouthTrashCan", "show ShelfPastry_2", "show Bunny", "show CoinLabel",
            "drag ShelfPastry_1 DropArea_0", "show Client_1", "wait 1", Times(10, "tap LerpCoin(Clone)"), "wait 2", "show CoinLabel");

        Assert.Contains("ResultRequest sprite=Cute_Heart_Orange", After(output, "show Bubble"));
        Assert.Equal("SadExpression sprite=SadExpression\n", After(output, "show SadExpression").TrimStart('\n'));
        Assert.Contains("ResultRequest sprite=Cute_Heart_Red", After(output, "show Bubble/ResultRequest"));
        Assert.Contains("ShelfPastry_2 (inactive)", output);
        Assert.Contains("triggers=Eat", After(output, "show Bunny"));
        // The coin count is still 0 here: neither the wrong serve nor the bunny's meal pays before
        // the coins are collected.
        Assert.Contains("CoinLabel text=\"0\"", After(output, "show CoinLabel"));
        Assert.Contains("happy", After(output, "show Client_1"));
        // One coin for the wrong pastry, and 14 / 2 for the visit: one of its two orders was right.
        Assert.Contains("CoinLabel text=\"8\"", After(output, "show CoinLabel", 1));

        // Client -1 starts at 39 stars on level 1, and the test expects one right serve to take it
        // to level 2.
        var critic = Save(Client(-1, 5), Shelf(0, 5), "ClientStar_-1", 39, "ClientStarLevel_-1", 1);
        Run(critic, "wait 3", "drag ShelfPastry_0 DropArea_0", "wait 4");
        Assert.Equal("2", Saved(critic, "ClientStarLevel_-1"));
    }

    [Fact]
    public void ABoughtBookOpensItsPageRaisesThePriceAndTheTableArrowTurnsToIt()
    {
        // Buying the book at 300 leaves 100 of the 400 coins. The next book is then expected to
        // cost 750, and turning the table arrow shows the bought book's cover and dough.
        var save = Save("coins", 400);
        var output = Run(save, "wait 3", "tap RecipeBookButton", "show BookPrice", "tap BuyBookButton", "wait 1", "show CoinLabel",
            "show Locked_2", "show BookPrice", "tap CloseBookButton", "tap RightArrow", "show BookCover", "show Dough");

        Assert.Contains("text=\"300\"", After(output, "show BookPrice"));
        Assert.Contains("CoinLabel text=\"100\"", output);
        Assert.Contains("Locked_2 (inactive)", output);
        Assert.Contains("text=\"750\"", After(output, "show BookPrice", 1));
        Assert.Contains("BookCover sprite=Book_Scary", output);
        Assert.Contains("Dough sprite=Dough_Scary", output);
        Assert.Equal("1", Saved(save, "Recipe_2"));
    }

    [Fact]
    public void TheCookBookPlaysThreeMicroGamesWhileTheShopHidesThenShelvesTheNewPastry()
    {
        // The waits are timed to each micro game's length, and the 130 taps on PullButton aim the
        // tap game at its perfect result. The shop object stays inactive from cooking until the
        // new pastry is shelved, and because the save is empty the pastry takes slot 0.
        var output = Run(Save(), "tap CookBookButton", "tap CookBookSlot_1", "tap CookBookCookButton", "show Shop", "wait 1", "tap TapPlayButton",
            "show StartMessage", Times(130, "tap PullButton"), "wait 0.8", "show PerfectMessage",
            "wait 3", "tap RollPlayButton", "wait 14", "tap BouncePlayButton", "wait 15", "show NewIngredient", "show Shop");

        Assert.Contains("Shop (inactive)", After(output, "show Shop"));
        // A bare "Tap" line means the game object is active and has no reported fields; the same
        // holds for the StartsWith checks on the message objects below.
        Assert.Contains("\nTap\n", output);
        Assert.StartsWith("\nStartMessage\n", After(output, "show StartMessage"));
        Assert.StartsWith("\nPerfectMessage\n", After(output, "show PerfectMessage"));
        Assert.StartsWith("\nNewIngredient\n", After(output, "show NewIngredient"));
        Assert.Contains("NewBread sprite=Cute_Bunny_Red", output);
        Assert.StartsWith("\nShop\n", After(output, "show Shop", 1));
        Assert.Contains("ShelfPastry_0 sprite=Cute_Bunny_Red", After(output, "show Shop", 1));

        // Recipe 3's kitchen draws Clawbert, Tap and Climb; the climb is not tapped at all.
        output = Run(Save("Recipe_2", 1, "Recipe_3", 1, "NEXT_CLIENT_DATE", DateTime.Now.AddMinutes(30)), "tap CookBookButton", "tap CookBookSlot_3",
            "tap CookBookCookButton", "wait 1.2", "tap ClawbertPlayButton", "tap ClawButton", "wait 4", "tap TapPlayButton", "wait 9.5",
            "tap ClimbPlayButton", "wait 5.5", "show BadMessage", "wait 3", "show NewIngredient");
        // The climb game is only opened, never played, so the run ends on the bad result.
        Assert.Contains("\nClimb\n", output);
        Assert.StartsWith("\nBadMessage\n", After(output, "show BadMessage"));
        Assert.StartsWith("\nNewIngredient\n", After(output, "show NewIngredient"));
    }
}
