/*
 * Test helpers for the running program. Menu clears all objects, resets the static settings, turn,
 * ad readiness and random seed, and starts the program. Do runs text commands, and Board and Text
 * read state back from the screen that Program.Show prints.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// drives the game as the start does: a fresh main menu, then the start's own commands
static class Play
{
    public static void Menu(params string[] commands)
    {
        foreach (GameObject g in Engine.Objects.ToList()) Object.Destroy(g);
        Engine.Frame();
        MenuSittings.MOD = false;
        MenuSittings.Rows = MenuSittings.Columns = 4;
        MenuSittings.MaxInArow = MenuSittings.WinScoor = 3;
        MenuSittings.Player1Name = MenuSittings.Player2Name = MenuSittings.PlayerOnlineName = "";
        MenuSittings.MusicLevel = 1;
        Plays.PlayerNumbers = 0;
        Plays.player1turn = true;
        Advertisement.MakeReadyForTest(false);
        Random.InitState(1);
        Program.Start();
        Do(commands);
    }

    public static void Do(params string[] commands)
    {
        // A command that returns any text fails the test with that text.
        foreach (string command in commands) Assert.Equal("", Program.Run(command));
    }

    // the board, top row first
    public static string[] Board()
    {
        // The first screen line, the scene, is skipped; the board ends at the first line that is
        // empty or has a character outside .YRyr.
        return Program.Show().Split('\n').Skip(1).TakeWhile(l => l.Length > 0 && l.All(".YRyr".Contains)).ToArray();
    }

    public static string Text(string name)
    {
        return Program.Show().Split('\n').Where(l => l.StartsWith(name + ": ")).Select(l => l.Substring(name.Length + 2)).FirstOrDefault();
    }

    public static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}
