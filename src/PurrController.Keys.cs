namespace Purr;

using System.Linq;
using BepInEx.Unity.IL2CPP.Configuration;
using UnityEngine;

public sealed partial class PurrController {
    /// <summary>Whether the main key and every modifier of the shortcut are held right now, so push to talk sends while it is true.</summary>
    private static bool Held(KeyboardShortcut shortcut) {
        return Input.GetKey(shortcut.MainKey) && shortcut.Modifiers.All(Input.GetKey);
    }
}
