// Test support: boots the game as `dotnet run --project example` does (the example's builders, the
// player's commands) on a fresh save folder, and reads what the player would see.
using System;
using System.IO;
using UnityEngine;

static class Play
{
    public static void Boot()
    {
        StandIn.Reset();
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "play-" + Guid.NewGuid().ToString("N")));
        Scenes.Register();
        StandIn.Start("Load");
    }

    // A new save played through the tutorial to the home screen: its car parks, its worker walks to
    // the machine, then each tap anywhere moves it on.
    public static void BootPastTutorial()
    {
        Boot();
        Do("run 30");
        for (int i = 0; i < 40 && GameObject.Find("btnAllScreen") != null; i++)
        {
            Do("click btnAllScreen");
            Do("run 3");
        }
    }

    public static void Do(string command) => ConsolePlayer.Execute(command);

    public static string Show(string name = "") => Output("show " + name);

    // What the commands print: the player's answers and the game's log lines.
    public static string Output(params string[] commands)
    {
        var printed = new StringWriter();
        var console = Console.Out;
        Console.SetOut(printed);
        try { foreach (var command in commands) ConsolePlayer.Execute(command); }
        finally { Console.SetOut(console); }
        return printed.ToString();
    }

    // What the game writes to standard error (warnings, errors, exceptions) while the action runs.
    public static string Errors(Action action)
    {
        var errors = new StringWriter();
        var console = Console.Error;
        Console.SetError(errors);
        try { action(); }
        finally { Console.SetError(console); }
        return errors.ToString();
    }
}
