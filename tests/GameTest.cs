// The stand-ins keep their state in statics, so no two tests may run at once.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Purr.Tests;

using System;
using System.IO;
using CatLib.Core;
using CatLib.Game.Events;
using CatLib.UI;
using CatLib.Voice;
using Purr.Example;
using UnityEngine;

/// <summary>The console read back, and a fresh game at each start.</summary>
public abstract class GameTest {
    protected const string ConfigPath = "BepInEx/config/catlib.purr.cfg";

    protected GameTest() {
        Console.SetOut(Output);
    }

    /// <summary>What the plugin and the notices wrote.</summary>
    protected StringWriter Output { get; } = new StringWriter();

    /// <summary>With no hooks, keys, notices or talking yet: loads the plugin with these lines in its settings file, then enters the level.</summary>
    protected static PurrPlugin Start(string settings = "") {
        FrameLoop.Update = null;
        BootstrapEvents.LevelLoadStarted = BootstrapEvents.GameRestartStarted = BootstrapEvents.MainMenuLoaded = null;
        CatVoice.Talking.Clear();
        HudLayer.IsGameMenuOpen = false;
        Notifications.Shown.Clear();
        Input.StartFrame(Array.Empty<KeyCode>());
        Directory.CreateDirectory("BepInEx/config");
        File.WriteAllText(ConfigPath, settings);
        var plugin = Game.Load();
        Game.EnterLevel();
        return plugin;
    }
}
