// Stand-in for Cat Lib's voice chat: it keeps what the plugin sets, and the game fills who else is talking.
namespace CatLib.Voice;

using System.Collections.Generic;
using System.Linq;
using BepInEx.Unity.IL2CPP;

public enum VoiceSound {
    Positional,
    Flat,
}

public static class CatVoice {
    /// <summary>The plugin that turned the voice chat on, if one did.</summary>
    public static BasePlugin? EnabledBy { get; set; }

    public static bool Transmitting { get; set; }
    public static bool Deafened { get; set; }
    public static float Volume { get; set; }
    public static VoiceSound Sound { get; set; }
    public static float HearDistance { get; set; }
    public static float FullVolumeDistance { get; set; }
    public static ulong LocalId { get; set; }

    /// <summary>For the game: the other players talking right now.</summary>
    public static readonly List<ulong> Talking = new List<ulong>();

    /// <summary>Everyone talking: the others, and you while you send.</summary>
    public static IReadOnlyList<ulong> Speakers => Transmitting ? Talking.Append(LocalId).ToList() : Talking;

    public static void Enable(BasePlugin plugin) {
        EnabledBy = plugin;
    }
}
