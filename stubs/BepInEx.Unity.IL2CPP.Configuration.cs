// Stand-in for BepInEx's keyboard shortcut setting, read from Unity's Input stand-in.
namespace BepInEx.Unity.IL2CPP.Configuration;

using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>A key with the modifiers held with it, written in the settings file as <c>M + LeftControl</c>.</summary>
public sealed class KeyboardShortcut {
    public KeyboardShortcut(KeyCode mainKey, params KeyCode[] modifiers) {
        MainKey = mainKey;
        Modifiers = modifiers;
    }

    public KeyCode MainKey { get; }
    public IEnumerable<KeyCode> Modifiers { get; }

    /// <summary>Whether the main key went down this frame with every modifier held.</summary>
    public bool IsDown() {
        return Input.GetKeyDown(MainKey) && Modifiers.All(Input.GetKey);
    }

    public override string ToString() {
        return string.Join(" + ", Modifiers.Prepend(MainKey));
    }

    /// <summary>Reads a shortcut back from the settings file.</summary>
    public static KeyboardShortcut Parse(string text) {
        var keys = text.Split('+', StringSplitOptions.TrimEntries).Select(Enum.Parse<KeyCode>).ToArray();
        return new KeyboardShortcut(keys[0], keys[1..]);
    }
}
