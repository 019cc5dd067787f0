/*
 * Tests cover startup. The built game runs as a separate dotnet process with a French argument,
 * and the test checks its printed state, French text and the keyboard settings file it writes. A
 * continue save placed in the data folder is read into ContinueData. Localisation lookups fall
 * back to English, then to the key.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartInFrenchShowsTheStartMenuAndWritesTheKeyFile()
    {
        string dir = Game.NewDataFolder();
        ProcessStartInfo start = new ProcessStartInfo("dotnet", "Example.dll fr")
        {
            WorkingDirectory = System.AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        // GAME_DATA_PATH points the child process at the fresh folder, which is where the keyboard
        // settings file is then looked for.
        start.Environment["GAME_DATA_PATH"] = dir;
        using Process p = Process.Start(start);
        // Three newlines are sent, then input is closed. Output is read to its end before
        // WaitForExit, so a full output pipe cannot block the wait.
        p.StandardInput.Write("\n\n\n");
        p.StandardInput.Close();
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();

        Assert.Equal(0, p.ExitCode);
        Assert.Contains("[state] start", output);
        Assert.Contains("Recruter un équipage", output);
        Assert.True(File.Exists(Path.Combine(dir, "keyboard_settings.yaml")));
    }

    [Fact]
    public void ContinueSaveIsLoadedWhenPresent()
    {
        string dir = Game.NewDataFolder();
        // The save is plain "Key: Value" lines. keepFolder: true lets Boot read the folder just
        // written.
        File.WriteAllText(Path.Combine(dir, "continue.sav"), "Zone: Desert\nPosition: 3\n");
        MainScript main = Game.Boot(eStartUp.Full, keepFolder: true);

        Assert.Equal(eZone.Desert, main.ContinueData.Zone);
        Assert.Equal(3, main.ContinueData.Position);
        Assert.Equal("start", Game.Top);
    }

    [Fact]
    public void LocalisationFallsBackToEnglishAndToTheKey()
    {
        // The table is tab separated, with KEY, EN_GB and FR_FR columns. Row B has an empty French
        // cell, so in French it gives the English text, and an unknown key comes back as itself.
        Localisation.Load(new TextAsset("KEY\tEN_GB\tFR_FR\nA\tHello\tBonjour\nB\tOnly English\t\n"));
        Localisation.Language = eLanguage.Francais;

        Assert.Equal("Bonjour", Localisation.Get("A"));
        Assert.Equal("Only English", Localisation.Get("B"));
        Assert.Equal("MISSING", Localisation.Get("MISSING"));
    }
}
