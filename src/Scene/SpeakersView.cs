namespace Purr.Scene;

using System;
using CatLib.UI;
using Purr.Logic;
using UnityEngine;

/// <summary>
/// Who is talking right now, in a corner of the screen while a level is being played, shown as one of Cat Lib's count lists.
/// </summary>
public sealed partial class SpeakersView {
    /// <summary>The name the list is given in the scene.</summary>
    public const string ObjectName = "Purr_Speakers";

    public const float Margin = 24f;

    /// <summary>
    /// The list is hidden, not destroyed, between frames, so the next Show uses the same one unless
    /// Destroy ran in between.
    /// </summary>
    private CountList? _list;
    private IntPtr _hudPointer;

    /// <summary>Whether the list is on the screen right now.</summary>
    public bool IsShown => _list != null && _list.IsAlive && _list.Rect.gameObject.activeSelf;

    /// <summary>Takes the list down, without destroying it: showing it again later must not build a second one.</summary>
    public void Hide() {
        if (_list != null && _list.IsAlive) {
            _list.Rect.gameObject.SetActive(false);
        }
    }

    /// <summary>Destroys the list, to be done when leaving a level or the game, so that the next one is built afresh.</summary>
    public void Destroy() {
        // Setting it to null makes the next Show build a new list, even if Destroy left the old
        // one half gone.
        _list?.Destroy();
        _list = null;
    }
}
