namespace Purr.Scene;

using System;
using System.Collections.Generic;
using System.Linq;
using CatLib.Game;
using CatLib.Logging;
using TMPro;
using UnityEngine;

/// <summary>
/// The name over a cat is the place to say who is talking, right where you are already looking. It is done by changing the colour
/// of that very text, and putting it back as it was.
/// </summary>
public sealed class NameTags {
    /// <summary>The colour the name over a talking cat goes to.</summary>
    public static readonly Color Talking = new Color(0.55f, 0.95f, 0.55f);

    private readonly CatLogger _log;
    /// <summary>
    /// For each player, the text that was coloured and its colour from before, so Restore can put
    /// back exactly what was there.
    /// </summary>
    private readonly Dictionary<ulong, (TMP_Text Text, Color Original)> _colored = new Dictionary<ulong, (TMP_Text, Color)>();
    private bool _reported;

    public NameTags(CatLogger log) {
        _log = log;
    }

    /// <summary>Colours the names of the players talking and puts back the colour of those who are not any more.</summary>
    public void Show(IReadOnlyCollection<ulong> speaking) {
        // ToList copies the keys first, because Restore removes entries and the dictionary must
        // not change while it is being walked.
        foreach (var id in _colored.Keys.Where(id => !speaking.Contains(id)).ToList()) {
            Restore(id);
        }

        foreach (var id in speaking) {
            // A name already coloured is skipped only while its text still exists; a collected one
            // is coloured again, so a rebuilt cat gets its colour back.
            if (_colored.TryGetValue(id, out var known) && known.Text != null && !known.Text.WasCollected) {
                continue;
            }

            var text = NameOf(id);
            if (text == null) {
                continue;
            }

            // The original is kept before the change; if it were read after, it would be the
            // talking colour itself.
            _colored[id] = (text, text.color);
            text.color = Talking;
        }
    }

    /// <summary>Puts back the colour of every name it coloured, whoever it belongs to.</summary>
    public void Clear() {
        foreach (var id in _colored.Keys.ToList()) {
            Restore(id);
        }
    }

    /// <summary>Puts back the colour of one name.</summary>
    private void Restore(ulong id) {
        // An id never coloured does nothing, so calling Restore twice is harmless.
        if (!_colored.Remove(id, out var colored)) {
            return;
        }

        try {
            if (colored.Text != null && !colored.Text.WasCollected) {
                colored.Text.color = colored.Original;
            }
        }
        catch (Exception) {
        }
    }

    /// <summary>The name over one player's cat, if there is one right now to have its colour changed.</summary>
    private TMP_Text? NameOf(ulong id) {
        try {
            return GamePlayers.TryGetGhost(id, out var ghost) ? ghost.NameText : null;
        }
        catch (Exception ex) {
            // Only the first failure is logged, so a failure repeated every frame writes one
            // warning.
            if (!_reported) {
                _reported = true;
                _log.Warning("Reading the name over a cat failed: " + ex.Message);
            }

            return null;
        }
    }
}
