/*
 * Plays the first-run tutorial from a fresh prefs file with a scripted command list, following
 * each chat as a user would. The run must show every tutorial message and must save MAIN_TUTORIAL
 * as finished. A second run on the same file must not show the welcome again. The prefs file is
 * deleted at the end.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Xunit;

/// <summary>The first-run tutorial, played through the player as a user follows its chats.</summary>
public class TutorialJobTest
{
    [Fact]
    public void IntroPlaysThroughToTheBellAndIsNotRepeated()
    {
        string prefs = Play.FreshPrefs();
        // One chat is cleared by two clicks with a short wait between them.
        string[] chat = { "click", "wait 0.2", "click" };
        var commands = new List<string> { "wait 1.5" };
        commands.AddRange(chat);
        commands.Add("wait 2.5");
        commands.AddRange(chat);
        // The first client: recipe 1, product 2 (bunny shape, carrot filling).
        commands.AddRange(Bake(0, 2));
        commands.AddRange(new[] { "drag ShelfPastry_0 DropArea_0", "wait 1.5" });
        // Five taps collect the coins the first client paid.
        commands.AddRange(Enumerable.Repeat("tap LerpCoin(Clone)", 5));
        commands.Add("wait 2");
        // The second round: three clients, each served once; then the shop closes.
        commands.AddRange(chat);
        commands.Add("wait 0.5");
        commands.AddRange(chat);
        commands.Add("wait 2");
        for (int filling = 0; filling < 3; filling++)
            commands.AddRange(Bake(0, filling));
        for (int slot = 0; slot < 3; slot++)
            commands.AddRange(new[] { $"drag ShelfPastry_{slot} DropArea_0", "wait 6" });
        commands.AddRange(chat);
        commands.AddRange(new[] { "tap BellButton", "wait 2", "show IngredientDoors" });

        string output = Play.Run(prefs, commands.ToArray());

        foreach (string text in new[] { "Welcome to your very own bakery!", "Drag a shape onto the table.", "Press Cook to put it in the oven.",
            "Drag the pastry to your customer.", "Tap the coins to collect them.", "More customers are coming.",
            "The shop is closed and everyone went home.", "Ring the bell to call the customers back right away!" })
            Assert.Contains(text, output);
        using (JsonDocument saved = JsonDocument.Parse(File.ReadAllText(prefs)))
            Assert.Equal(1, saved.RootElement.GetProperty("MAIN_TUTORIAL")[1].GetInt32());
        Assert.Contains("  Shape_1 alpha=1", output);
        Assert.Contains("  Filling_1 alpha=1", output);

        string restart = Play.Run(prefs, "wait 3");
        Assert.DoesNotContain("Welcome to your very own bakery!", restart);
        File.Delete(prefs);
    }

    /// <summary>
    /// Bake drags a shape and a filling onto the table, taps Cook, taps the tap area 25 times and
    /// waits three seconds.
    /// </summary>
    static IEnumerable<string> Bake(int shape, int filling) =>
        new[] { $"drag Shape_{shape} Table", $"drag Filling_{filling} Table", "tap CookButton" }
            .Concat(Enumerable.Repeat("tap TapArea", 25)).Append("wait 3");
}
