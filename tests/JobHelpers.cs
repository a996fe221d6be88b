using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

/// <summary>
/// What the job tests share: saves written as the player's prefs file (the intro tutorial done),
/// runs of the player, and the blocks its commands printed. Each test's files go when it ends.
/// </summary>
public abstract class JobTest : IDisposable
{
    readonly List<string> files = new List<string>();

    /// <summary>A save with the tutorial steps done and the given keys and values (see Write).</summary>
    protected string Save(params object[] keysAndValues)
    {
        var path = Play.FreshPrefs();
        files.Add(path);
        Write(path, "MAIN_TUTORIAL", 1, "FIRST_TUTORIAL", 1, "SECOND_TUTORIAL", 1, "RANKSYSTEM_TUTORIAL", 1, "PURCHASEBOOK_TUTORIAL", 1);
        Write(path, keysAndValues);
        return path;
    }

    /// <summary>
    /// Sets keys of a prefs file: ints, floats and strings as PlayerPrefs keep them, a DateTime as
    /// DateEvents keeps it (indexed under SavedTime_Key_N). Nested arrays are read in line.
    /// </summary>
    protected static void Write(string path, params object[] keysAndValues)
    {
        var prefs = File.Exists(path) ? JsonNode.Parse(File.ReadAllText(path)).AsObject() : new JsonObject();
        var flat = Flat(keysAndValues).ToList();
        for (int i = 0; i < flat.Count; i += 2)
        {
            string key = (string)flat[i];
            object value = flat[i + 1];
            if (value is DateTime date)
            {
                var dates = prefs.Where(p => p.Key.StartsWith("SavedTime_Key_")).Select(p => (string)p.Value[1]).ToList();
                if (!dates.Contains(key))
                    prefs["SavedTime_Key_" + dates.Count] = new JsonArray("s", key);
                value = date.ToString();
            }
            prefs[key] = value switch
            {
                int n => new JsonArray("i", n),
                float f => new JsonArray("f", f),
                _ => new JsonArray("s", (string)value)
            };
        }
        File.WriteAllText(path, prefs.ToJsonString());
    }

    /// <summary>The saved value of a key as text, or null.</summary>
    protected static string Saved(string path, string key) =>
        JsonNode.Parse(File.ReadAllText(path))[key]?[1]?.ToString();

    /// <summary>The open shop's period with client <paramref name="id"/> asking, last order first, for products of book 1.</summary>
    protected static object[] Client(int id, params int[] products)
    {
        var keys = new List<object> { "NEXT_CLIENT_DATE", DateTime.Now.AddDays(7), "ClientEnabled_" + id, 1,
            "ClientTotalSteps_" + id, products.Length, "ClientSteps_" + id, products.Length };
        for (int i = 0; i < products.Length; i++)
            keys.AddRange(new object[] { $"Client_{id}Feeling_{i}", 1, $"Client_{id}Filling_{i}", products[i], $"Client_{id}RecipeType{i}", 6 });
        return keys.ToArray();
    }

    /// <summary>A pastry of book 1 (product = shape * 3 + filling) on a shelf slot.</summary>
    protected static object[] Shelf(int slot, int product) =>
        new object[] { "SlotIngredientType_" + slot, 1, "SlotIngredientSubType_" + slot, product };

    /// <summary>Bakes shape and filling of book 1 on the table, tapping it done.</summary>
    protected static string[] Bake(int shape, int filling) =>
        new[] { "tap Shape_" + shape, "tap Filling_" + filling, "tap CookButton" }
            .Concat(Enumerable.Repeat("tap TapArea", 25)).Append("wait 4").ToArray();

    protected static string[] Times(int count, string command) => Enumerable.Repeat(command, count).ToArray();

    /// <summary>Runs the player on the prefs file with the commands (strings or arrays of them).</summary>
    protected static string Run(string prefs, params object[] commands) =>
        Play.Run(prefs, Flat(commands).Cast<string>().ToArray());

    /// <summary>Runs the player as on a device set to that culture (e.g. "de_DE").</summary>
    protected static string InCulture(string culture, Func<string> run)
    {
        string was = Environment.GetEnvironmentVariable("LC_ALL");
        Environment.SetEnvironmentVariable("LC_ALL", culture + ".UTF-8");
        try { return run(); }
        finally { Environment.SetEnvironmentVariable("LC_ALL", was); }
    }

    /// <summary>What the n-th run of that command printed.</summary>
    protected static string After(string output, string command, int n = 0)
    {
        var parts = output.Split("> " + command + "\n");
        if (parts.Length <= n + 1)
            throw new ArgumentException("no run " + n + " of " + command + " in:\n" + output);
        var block = "\n" + parts[n + 1];
        int end = block.IndexOf("\n> ", StringComparison.Ordinal);
        return end < 0 ? block : block.Substring(0, end + 1);
    }

    static IEnumerable<object> Flat(IEnumerable items)
    {
        foreach (var item in items)
            if (item is IEnumerable inner && !(item is string))
                foreach (var x in Flat(inner)) yield return x;
            else
                yield return item;
    }

    public void Dispose()
    {
        foreach (var f in files)
            File.Delete(f);
    }
}

/// <summary>The player run a command at a time, for a user who acts on what the game shows.</summary>
sealed class LivePlayer : IDisposable
{
    readonly Process p;

    public LivePlayer(string prefs)
    {
        p = Process.Start(new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "Player.dll")}\" --seed 1 --prefs \"{prefs}\"")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false
        });
    }

    /// <summary>Sends the commands and `show NAME`; returns what was printed up to NAME's own line.</summary>
    public string Show(string name, params string[] commands)
    {
        foreach (var c in commands.Append("show " + name))
            p.StandardInput.WriteLine(c);
        var sb = new StringBuilder();
        string line;
        while ((line = p.StandardOutput.ReadLine()) != null)
        {
            sb.AppendLine(line);
            if (line == name || line.StartsWith(name + " ") || line.StartsWith("Exception"))
                break;
        }
        return sb.ToString();
    }

    public void Dispose()
    {
        p.StandardInput.WriteLine("quit");
        p.StandardInput.Close();
        p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        p.Dispose();
    }
}
