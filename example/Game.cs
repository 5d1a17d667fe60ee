namespace Purr.Example;

using System;
using System.Linq;
using CatLib.Core;
using CatLib.Game;
using CatLib.Game.Events;
using CatLib.Net;
using CatLib.UI;
using CatLib.Voice;
using Purr.Scene;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>The host's part and no more: BepInEx loading the plugin, and the game playing a level around it.</summary>
public static class Game {
    /// <summary>As BepInEx does: creates the plugin and loads it.</summary>
    public static PurrPlugin Load() {
        var plugin = new PurrPlugin();
        plugin.Load();
        return plugin;
    }

    /// <summary>Puts you (1), Tom (2) and Kitty (3) in a level, each with a cat and a name over it.</summary>
    public static void EnterLevel() {
        CatVoice.LocalId = 1;
        foreach (var (id, name) in new[] { (1UL, "Me"), (2UL, "Tom"), (3UL, "Kitty") }) {
            CatNetwork.Names[id] = name;
            var tag = new GameObject(name).AddComponent<TMP_Text>();
            tag.text = name;
            GamePlayers.Ghosts[id] = new PlayerGhost(tag);
        }

        HudLayer.Root = new GameObject("HUD").AddComponent<RectTransform>();
    }

    /// <summary>Runs one frame: the KeyCode names on the line are the keys held in it, and its other words what the game does.</summary>
    public static void Frame(string line) {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        GameObject? field = null;
        if (words.FirstOrDefault() == "talk") {
            // The rest of the line is who else is talking, until the next talk line.
            CatVoice.Talking.Clear();
            CatVoice.Talking.AddRange(words.Skip(1).Select(ulong.Parse));
            words = Array.Empty<string>();
        }

        foreach (var word in words) {
            switch (word) {
                case "menu":
                    HudLayer.IsGameMenuOpen = !HudLayer.IsGameMenuOpen;
                    break;
                case "type":
                    field = new GameObject("Chat");
                    field.AddComponent<TMP_InputField>().isFocused = true;
                    break;
                case "level":
                    BootstrapEvents.LevelLoadStarted?.Invoke();
                    HudLayer.Root = new GameObject("HUD").AddComponent<RectTransform>();
                    break;
                case "restart":
                    BootstrapEvents.GameRestartStarted?.Invoke();
                    HudLayer.Root = new GameObject("HUD").AddComponent<RectTransform>();
                    break;
                case "mainmenu":
                    BootstrapEvents.MainMenuLoaded?.Invoke();
                    HudLayer.Root = null;
                    break;
            }
        }

        EventSystem.current = new EventSystem { currentSelectedGameObject = field };
        Input.StartFrame(words.Where(Enum.GetNames<KeyCode>().Contains).Select(Enum.Parse<KeyCode>));
        FrameLoop.Update?.Invoke();
    }

    /// <summary>The list of who is talking on the HUD, if it is shown.</summary>
    public static CountList? List() {
        var list = HudLayer.Root?.Find(SpeakersView.ObjectName)?.gameObject.GetComponent<CountList>();
        return list != null && list.IsAlive && list.Rect.gameObject.activeSelf ? list : null;
    }

    /// <summary>One line of what the game now has.</summary>
    public static string Describe() {
        var list = List();
        var shown = list == null ? "none"
            : $"{list.Title}: {string.Join(", ", list.Items)} ({(list.Rect.anchorMin.y == 1f ? "Top" : "Bottom")}{(list.Rect.anchorMin.x == 1f ? "Right" : "Left")})";
        return $"sending: {(CatVoice.Transmitting ? "yes" : "no")} | deafened: {(CatVoice.Deafened ? "yes" : "no")} | volume {CatVoice.Volume}"
            + $" | {CatVoice.Sound}, full to {CatVoice.FullVolumeDistance} m, heard to {CatVoice.HearDistance} m | list: {shown} | green: {string.Join(", ", Green())}";
    }

    /// <summary>The names over the cats that are coloured as talking.</summary>
    public static string[] Green() {
        return GamePlayers.Ghosts.Values.Where(ghost => ghost.NameText.color == NameTags.Talking).Select(ghost => ghost.NameText.text).ToArray();
    }
}
