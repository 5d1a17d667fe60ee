// Stand-in for Cat Lib's HUD pieces: the level's HUD, the notices, sprites from resources and the count list.
namespace CatLib.UI;

using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class HudLayer {
    public static bool IsGameMenuOpen { get; set; }

    /// <summary>The level's HUD; null outside a level.</summary>
    public static RectTransform? Root { get; set; }
}

public static class Notifications {
    /// <summary>Everything shown so far.</summary>
    public static readonly List<string> Shown = new List<string>();

    public static void Show(string text) {
        Shown.Add(text);
        Console.WriteLine("Notice: " + text);
    }
}

public static class UiSprites {
    /// <summary>A sprite of the embedded picture, or null if there is none of that name.</summary>
    public static Sprite? FromResource(Assembly assembly, string name) {
        return assembly.GetManifestResourceInfo(name) == null ? null : new Sprite();
    }
}

/// <summary>A box with an icon, a title and a list of lines.</summary>
public sealed class CountList : Component {
    /// <summary>A new game object of that name under the parent, with the list on it.</summary>
    public static CountList Create(Transform parent, string name) {
        var owner = new GameObject(name);
        owner.AddComponent<RectTransform>().SetParent(parent);
        return owner.AddComponent<CountList>();
    }

    public RectTransform Rect => gameObject.GetComponent<RectTransform>()!;
    public bool IsAlive { get; private set; } = true;
    public Sprite? Icon { get; private set; }
    public string Title { get; private set; } = "";
    public IReadOnlyList<string> Items { get; private set; } = Array.Empty<string>();

    public void Set(Sprite? icon, string title, IReadOnlyList<string> items) {
        Icon = icon;
        Title = title;
        Items = items;
    }

    /// <summary>Takes it off its parent, for good.</summary>
    public void Destroy() {
        Rect.SetParent(null);
        IsAlive = false;
    }
}
