using System.Diagnostics;
using System.IO;
using Xunit;

public class HostTests
{
    /// <summary>
    /// Starts the host in the test output folder with the prefs file path in UNITY_PREFS_FILE and
    /// no UNITY_WEB_ADDRESS, pipes the commands in and returns all it printed; closing stdin ends
    /// the input, and reading stdout to the end before WaitForExit keeps a full output pipe from
    /// blocking the host.
    /// </summary>
    static string Run(string prefs, string input)
    {
        var start = new ProcessStartInfo("dotnet", "Host.dll")
        {
            WorkingDirectory = System.AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.Environment["UNITY_PREFS_FILE"] = prefs;
        start.Environment.Remove("UNITY_WEB_ADDRESS");
        using var host = Process.Start(start);
        host.StandardInput.Write(input);
        host.StandardInput.Close();
        string output = host.StandardOutput.ReadToEnd();
        host.WaitForExit();
        return output;
    }

    [Fact]
    public void PipedCommandsGoFromConsentThroughLoadingToTheMenuAndALaterStartRemembers()
    {
        // A unique temp path is taken and its file deleted, so the first run starts with no stored
        // prefs.
        string prefs = Path.GetTempFileName();
        File.Delete(prefs);
        string first = Run(prefs, "show\ntap preloading yes_consent 1\nwait 3\nshow\ntap nowhere go\ntap preloading fly\nwait 5\nshow\ntap ads set_coins_value 5000\nprefs\n");
        int consent = first.IndexOf("panels on: consent_dialog");
        int loading = first.IndexOf("loading_panel/loading_bar: fill 0.50");
        int menu = first.IndexOf("panels on: main_menu_panel");
        // Consent, the half-full bar and the menu panel must be printed in that order; the full
        // output is the failure message.
        Assert.True(consent >= 0 && consent < loading && loading < menu, first);
        Assert.Contains("error: no active object 'nowhere'", first);
        Assert.Contains("error: no method 'fly' on 'preloading'", first);
        // A tap on a missing object or method prints an error and input goes on, so later commands
        // still run.
        Assert.Contains("error: no method 'set_coins_value' on 'ads'", first); // the store's answer, not a button
        Assert.Contains("total_coins = 10", first);

        // The second run uses the same prefs file, so consent is remembered and the loading panel
        // shows at once.
        string later = Run(prefs, "show\nquit\n");
        Assert.Contains("panels on: loading_panel", later);
        Assert.Contains("Application.Quit", later);
    }
}
