// The start: registers the scenes' builders, loads the first scene and runs the stand-in's console
// player on standard input (see README "Start").
using System;
using UnityEngine;

class Program
{
    static void Main()
    {
        Scenes.Register();
        StandIn.Start("Load");
        ConsolePlayer.Run(Console.In);
    }
}
