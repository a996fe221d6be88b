/*
 * Plays the game through a scripted player that starts from a prefs save built by Save, then
 * checks the printed scene and the saved values. Run takes the save and commands such as wait,
 * tap, drag, key, move and show, and returns the text the show commands print. After(output,
 * command, n) picks the text following the zero-based n-th occurrence of that command, and Saved
 * reads a key from the save after play. The tests cover the wallet, the heart and gift flow with
 * the album, the ball catcher, buying a shelf slot and vanity items.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The wallet, love, gifts and album, the ball catcher, shelf slots and vanity, played through the stand-in player from a save.</summary>
public class ShopJobTests : JobTest
{
    [Fact]
    public void TheLabelsFollowTheWalletAndAPurchaseWithoutEnoughSpendsNothing()
    {
        var save = Save("coins", 100, "gems", 5);
        // The three CurrencyUI reads come before the presses, after them and after the hat
        // purchase attempt.
        var output = Run(save, "show CurrencyUI", Times(4, "key Space"), "wait 2", "show CurrencyUI",
            "tap VanityButton", "tap BuyHatButton", "wait 1", "show CurrencyUI", "show HatSlot_0");

        // With seed 1 the presses draw 95 gems, 49 coins, 12 gems and 31 gems, each paid in full.
        string coins = Saved(save, "coins"), gems = Saved(save, "gems");
        // Coins: 100 + 49 = 149; gems: 5 + 95 + 12 + 31 = 143.
        Assert.Equal("149", coins);
        Assert.Equal("143", gems);
        var gained = After(output, "show CurrencyUI", 1);
        Assert.Contains($"CoinLabel text=\"{coins}\"", gained);
        Assert.Contains($"GemLabel text=\"{gems}\"", gained);
        // The third read matches the second, so the failed hat purchase spent nothing, and the hat
        // slot stays locked.
        Assert.Equal(gained, After(output, "show CurrencyUI", 2));
        Assert.Contains("HatSlot_0 sprite=VanityLocked", output);
    }

    [Fact]
    public void LoveAtItsLimitGivesAHeartWhoseFifthTapOpensTheGiftThenLoggedAndInTheAlbum()
    {
        // Client 1's love starts at 19, so serving it the pastry on shelf slot 0 brings out the
        // heart.
        var save = Save(Client(1, 5), Shelf(0, 5), "ClientLove_1", 19);
        var output = Run(save, "wait 3", "drag ShelfPastry_0 DropArea_0", "wait 2", "show HeartBFD", Times(4, "tap Heart"), "wait 1", "show TrinketWindow",
            "tap Heart", "wait 1.5", "show TrinketWindow", "tap ShareTrinketButton", "wait 1", "show CoinLabel", "tap CloseTrinketButton", "show GiftLine_1",
            "tap CloseGiftLogButton", "tap AlbumButton", "tap AlbumNextButton", "tap AlbumNextButton", "show Memento",
            Times(11, "tap AlbumNextButton"), "show CoverPicture");

        Assert.StartsWith("\nHeartBFD\n", After(output, "show HeartBFD"));
        // After four taps the trinket window is still inactive; only the fifth tap opens it.
        Assert.StartsWith("\nTrinketWindow (inactive)", After(output, "show TrinketWindow"));
        var gift = After(output, "show TrinketWindow", 1);
        Assert.Contains("TrinketImage sprite=Gift_0", gift);
        Assert.Contains("TrinketAvatar sprite=Icon_Farmer", gift);
        Assert.Contains("TrinketDescription text=\"A lucky guitar pick.\"", gift);
        // Sharing the trinket pays coins, leaving the label somewhere from 10 to 14.
        Assert.Matches("CoinLabel text=\"1[0-4]\"", After(output, "show CoinLabel"));
        Assert.Contains("GiftSlot_1_0\n    Gift sprite=Gift_0", output);
        // On that album page the memento's first puzzle piece is hidden and the second is shown.
        Assert.Contains("PuzzlePiece_0 (inactive)", After(output, "show Memento"));
        Assert.Contains("PuzzlePiece_1 sprite", After(output, "show Memento"));
        // Twelve clients with the critic: the page after the last one is the cover again.
        Assert.StartsWith("\nCoverPicture sprite", After(output, "show CoverPicture"));
        // After the gift, client 1's love level is saved as 1.
        Assert.Equal("1", Saved(save, "ClientLoveLevel_1"));
    }

    [Fact]
    public void TheCatcherFollowedByTheMouseScoresBubblesCoinBubblesPayAndALostBallKeepsTheHighScore()
    {
        var save = Save("coins", 400, "NEXT_CLIENT_DATE", DateTime.Now.AddMinutes(30));
        string played = "", score, end;
        // LivePlayer keeps one game running across Show calls, so the catcher state carries from
        // step to step; it is disposed when the block ends.
        using (var player = new LivePlayer(save))
        {
            Assert.EndsWith("\nMiniGame\n", player.Show("MiniGame", "wait 1", "tap MinigameButton"));
            float x = 0;
            for (int i = 0; i < 300; i++)
            {
                var shown = player.Show("CatcherBall", FormattableString.Invariant($"move {x} 0"), "wait 0.1");
                played += shown;
                // The regex takes the first number of "position=(x, ...)", and the next step moves
                // the mouse there, so the catcher follows the ball for 300 steps of 0.1 seconds.
                x = float.Parse(Regex.Match(shown, @"position=\(([-\d.]+)").Groups[1].Value, CultureInfo.InvariantCulture);
            }
            score = player.Show("CatcherScore");
            // The mouse moves 300 units toward the side away from the ball, and the 20-second wait
            // lets the ball be lost, which resets the score to 0.
            end = player.Show("CatcherHighScore", $"move {(x > 0 ? -300 : 300)} 0", "wait 20", "show CatcherScore", "show CoinLabel");
        }

        Assert.Contains("\nCoin\n", played);
        Assert.Matches("CatcherScore text=\"[1-9][0-9]*\"", score);
        Assert.Contains("CatcherScore text=\"0\"", end);
        // Coins go from 400 to 401, paid by the coin bubble seen while playing.
        Assert.Contains("CoinLabel text=\"401\"", end);
        var high = Regex.Match(end, "CatcherHighScore text=\"([0-9]+)\"").Groups[1].Value;
        // The high score is at least the score reached before the loss, and that same value is
        // saved.
        Assert.True(int.Parse(high) >= int.Parse(Regex.Match(score, "\"([0-9]+)\"").Groups[1].Value));
        Assert.Equal(high, Saved(save, "MINIGAME_BALLS_SCORE"));
    }

    [Fact]
    public void ALockedShelfSlotIsBoughtFor200CoinsAndTheNextPastryFillsIt()
    {
        // Slots 0 to 2 are already filled, so the next pastry can only land in slot 3 once it is
        // bought.
        var save = Save("coins", 300, Shelf(0, 0), Shelf(1, 0), Shelf(2, 0));
        var output = Run(save, "wait 3", "show ShelfSlot_3", "tap BuySlot_3", "show CoinLabel", Bake(2, 2), "show ShelfSlot_3");

        Assert.Contains("BuySlot_3 sprite=BuySlot_3\n    Price text=\"200\"", After(output, "show ShelfSlot_3"));
        // 300 - 200 leaves 100 coins.
        Assert.Contains("CoinLabel text=\"100\"", After(output, "show CoinLabel"));
        // The baked pastry fills slot 3, and its buy button is hidden.
        Assert.Contains("ShelfPastry_3 sprite=Cute_Triangle_Orange\n  BuySlot_3 (inactive)", After(output, "show ShelfSlot_3", 1));
        Assert.Equal("1", Saved(save, "Slot_3"));
    }

    [Fact]
    public void ABoughtHatAndMatAreWornByTheBunnyAndTheTableAlsoAfterARestart()
    {
        // The hat and the mat together cost exactly the 900 coins, so the label ends at 0.
        var save = Save("coins", 900);
        var output = Run(save, "wait 1", "tap VanityButton", "tap BuyHatButton", "wait 1", "show HatSlot_0", "tap HatSlot_0",
            "tap MatTab", "tap BuyMatButton", "wait 1", "show MatSlot_1", "tap MatSlot_1", "show CoinLabel");
        Assert.Contains("HatSlot_0 sprite=Icon_Hat_0", output);
        Assert.Contains("MatSlot_1 sprite=Icon_Mat_1", output);
        Assert.Contains("CoinLabel text=\"0\"", output);

        // A second Run on the same save acts as a restart, so the worn hat and mat must be read
        // back from the save.
        var restarted = Run(save, "wait 1", "show Bunny/Hat", "show TableMat");
        Assert.Contains("Hat sprite=Hat_0", restarted);
        Assert.Contains("TableMat sprite=Mat_1", restarted);
    }
}
