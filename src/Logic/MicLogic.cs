namespace Purr.Logic;

using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The decisions behind the mod's keys and its settings, with nothing of the game in them: whether the microphone is on, what the
/// two switches say, and who is in the list of the players talking.
/// </summary>
public static class MicLogic {
    /// <summary>
    /// Whether your voice is being sent right now. Nothing is sent while the voice chat is off, muted or deafened; push to talk
    /// sends only while the key is held, and an open microphone needs none of that.
    /// </summary>
    public static bool Transmits(bool enabled, MicMode mode, bool pushToTalkHeld, bool muted, bool deafened) {
        // Muted and deafened both win over the mode; for example, an open microphone while
        // deafened sends nothing.
        return enabled && !muted && !deafened && (mode == MicMode.OpenMic || pushToTalkHeld);
    }

    /// <summary>Whether anyone at all is heard: only with the voice chat on and not deafened.</summary>
    public static bool Hears(bool enabled, bool deafened) {
        return enabled && !deafened;
    }

    /// <summary>What is to be said on the screen when the microphone is turned off or on with the key.</summary>
    public static MicNotice MuteNotice(bool muted) {
        return muted ? MicNotice.MicrophoneOff : MicNotice.MicrophoneOn;
    }

    /// <summary>What is to be said on the screen when the headphones are turned off or on with the key.</summary>
    public static MicNotice DeafenNotice(bool deafened) {
        return deafened ? MicNotice.HeadphonesOff : MicNotice.HeadphonesOn;
    }

    /// <summary>
    /// Who is talking, as they can be written on the screen: the local player first whatever the name order, and each once. A
    /// name nobody gave comes out as a question mark rather than as an empty line.
    /// </summary>
    public static IReadOnlyList<string> SpeakerNames(IEnumerable<ulong>? speakers, ulong local, Func<ulong, string> name, string you) {
        // A null list counts as empty and gives no names, and Distinct keeps a player listed twice
        // from showing twice.
        var ids = (speakers ?? Enumerable.Empty<ulong>()).Distinct().ToList();
        var names = new List<string>();
        // "You" goes first, outside the sort, so it stays at the top whatever its translation.
        if (ids.Contains(local)) {
            names.Add(you);
        }

        names.AddRange(ids.Where(id => id != local)
            .Select(name)
            .Select(text => string.IsNullOrWhiteSpace(text) ? "?" : text)
            .OrderBy(text => text, StringComparer.CurrentCultureIgnoreCase));
        return names;
    }
}
