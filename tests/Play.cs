using System.Diagnostics;
using System.IO;

/// <summary>Runs the stand-in player as a user does, with commands on its standard input, and returns what it printed.</summary>
static class Play
{
    public static string Run(string prefs, params string[] commands)
    {
        var info = new ProcessStartInfo("dotnet", $"\"{Path.Combine(System.AppContext.BaseDirectory, "Player.dll")}\" --seed 1 --prefs \"{prefs}\"")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false
        };
        using var p = Process.Start(info);
        p.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
        p.StandardInput.Close();
        var output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return output;
    }

    public static string FreshPrefs()
    {
        var path = Path.Combine(Path.GetTempPath(), "bakery-" + Path.GetRandomFileName() + ".json");
        return path;
    }
}
