// Stand-in for Cat Lib's network: the session rules each plugin declares, and the players' names, which the game fills.
namespace CatLib.Net;

using System.Collections.Generic;
using System.Reflection;
using BepInEx;
using BepInEx.Unity.IL2CPP;

public enum SessionPolicy {
    ExactVersion,
}

public enum VersionRule {
    SameMinor,
}

public static class CatNetwork {
    /// <summary>The rule each plugin declared, by its GUID.</summary>
    public static readonly Dictionary<string, (SessionPolicy Policy, VersionRule Rule)> Rules = new Dictionary<string, (SessionPolicy, VersionRule)>();

    /// <summary>For the game: each player's name.</summary>
    public static readonly Dictionary<ulong, string> Names = new Dictionary<ulong, string>();

    public static void Declare(BasePlugin plugin, SessionPolicy policy, VersionRule rule) {
        Rules[plugin.GetType().GetCustomAttribute<BepInPlugin>()!.GUID] = (policy, rule);
    }

    /// <summary>The player's name, or "" for none.</summary>
    public static string PlayerName(ulong id) {
        return Names.TryGetValue(id, out var name) ? name : "";
    }
}
