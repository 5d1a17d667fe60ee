// Stand-in for BepInEx's IL2CPP plugin base: the start creates the plugin and calls Load, as BepInEx does.
namespace BepInEx.Unity.IL2CPP;

using System.Reflection;
using BepInEx.Logging;

/// <summary>A plugin that BepInEx loads.</summary>
public abstract class BasePlugin {
    protected BasePlugin() {
        Log = new ManualLogSource(GetType().GetCustomAttribute<BepInPlugin>()!.Name);
    }

    /// <summary>The plugin's log, named after its <see cref="BepInPlugin"/>.</summary>
    public ManualLogSource Log { get; }

    public abstract void Load();
}
