// Test support: the game's plain singletons (MelroNia.EZSingleton<T>) live for the whole process,
// as in one run of the game; each StandIn.Reset() drops them too, so that every test starts clean.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

static class GameReset
{
    [ModuleInitializer]
    internal static void Hook()
    {
        StandIn.Resetting += () =>
        {
            foreach (var t in typeof(ConfigManager).Assembly.GetTypes().Where(t => t.IsClass && !t.IsGenericTypeDefinition && t.GetConstructors().Length == 0))
                typeof(MelroNia.EZSingleton<>).MakeGenericType(t).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        };
    }
}
