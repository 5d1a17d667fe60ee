namespace Purr;

using BepInEx;
using BepInEx.Unity.IL2CPP;
using CatLib.Config;
using CatLib.Core;
using CatLib.Game;
using CatLib.Game.Events;
using CatLib.Logging;
using CatLib.Net;
using CatLib.Voice;
using Il2CppInterop.Runtime.Injection;
using Purr.Settings;

/// <summary>
/// The plugin. It needs Cat Lib, so that has to be loaded first.
/// </summary>
[BepInPlugin(PluginMeta.Guid, PluginMeta.Name, PluginMeta.Version)]
[BepInDependency("catlib.core", BepInDependency.DependencyFlags.HardDependency)]
public sealed class PurrPlugin : BasePlugin {
    /// <summary>The prefix of the translations among the plugin's embedded resources.</summary>
    public const string LanguageResourcePrefix = "Purr.Lang.";

    /// <summary>The controller, once the plugin has loaded.</summary>
    public static PurrController? Controller { get; private set; }

    /// <summary>Loads everything.</summary>
    public override void Load() {
        var log = CatLogger.From(Log);
        var settings = CatSettings.For(this);

        // Other players are accepted only with the exact version and the same minor rule.
        CatNetwork.Declare(this, SessionPolicy.ExactVersion, VersionRule.SameMinor);
        CatVoice.Enable(this);

        Controller = new PurrController(log, settings.Texts, new VoiceSettings(settings));
        // Update runs every frame from here on, and Forget on each of these three moments, so the
        // list and the coloured names do not outlive a level.
        FrameLoop.Update += Controller.Update;
        BootstrapEvents.LevelLoadStarted += Controller.Forget;
        BootstrapEvents.GameRestartStarted += Controller.Forget;
        BootstrapEvents.MainMenuLoaded += Controller.Forget;

        log.Info($"{PluginMeta.Name} {PluginMeta.Version} loaded with {settings.Texts.Count} translated text(s) in {string.Join(", ", settings.Texts.Languages)}");
    }
}
