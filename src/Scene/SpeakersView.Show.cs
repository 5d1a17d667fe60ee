namespace Purr.Scene;

using System.Collections.Generic;
using CatLib.UI;
using Purr.Logic;
using UnityEngine;

public sealed partial class SpeakersView {
    /// <summary>Shows who is talking in the chosen corner of the level's HUD; outside a level there is nothing to show it on.</summary>
    public void Show(IReadOnlyList<string> names, Sprite? icon, string title, SpeakersCorner corner) {
        var hud = HudLayer.Root;
        if (hud == null) {
            return;
        }

        // A list under another HUD went with its level, so a new HUD gets a list of its own.
        if (_list == null || !_list.IsAlive || hud.Pointer != _hudPointer) {
            _list = CountList.Create(hud, ObjectName);
            _hudPointer = hud.Pointer;
        }

        var right = corner == SpeakersCorner.TopRight || corner == SpeakersCorner.BottomRight;
        var top = corner == SpeakersCorner.TopLeft || corner == SpeakersCorner.TopRight;
        var anchor = new Vector2(right ? 1f : 0f, top ? 1f : 0f);
        _list.Rect.anchorMin = anchor;
        _list.Rect.anchorMax = anchor;
        _list.Rect.pivot = anchor;
        _list.Rect.anchoredPosition = new Vector2(right ? -Margin : Margin, top ? -Margin : Margin);
        _list.Set(icon, title, names);
        _list.Rect.gameObject.SetActive(true);
    }
}
