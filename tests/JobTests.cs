/*
 * Each test calls Start to clear the static hooks, write the settings file and load the plugin,
 * then feeds frames to Game.Frame and checks the voice chat statics, the settings file, the
 * notices and the HUD list. Order matters: Input marks a key down only on the first frame it is
 * held, so a shortcut on two frames in a row counts as one press.
 */
namespace Purr.Tests;

using System;
using System.IO;
using System.Linq;
using CatLib.Core;
using CatLib.Game.Events;
using CatLib.Net;
using CatLib.UI;
using CatLib.Voice;
using Purr.Example;
using Xunit;

/// <summary>Each job of the plugin, as BepInEx loads it and the game runs its frames.</summary>
public sealed class JobTests : GameTest {
    /// <summary>
    /// Read afresh from PurrPlugin's static on each use.
    /// </summary>
    private static PurrController Controller => PurrPlugin.Controller!;

    [Fact]
    public void Load_writes_every_setting_and_hooks_the_game() {
        var plugin = Start();

        var file = File.ReadAllText(ConfigPath);
        // Save writes each setting as one "Key = value" line, so counting lines with " = " counts
        // the settings: 15 here.
        Assert.Equal(15, file.Split('\n').Count(line => line.Contains(" = ")));
        Assert.Contains("MuteKey = M + LeftControl", file);
        Assert.Equal((SessionPolicy.ExactVersion, VersionRule.SameMinor), CatNetwork.Rules[PluginMeta.Guid]);
        Assert.Same(plugin, CatVoice.EnabledBy);
        Assert.NotNull(FrameLoop.Update);
        Assert.NotNull(BootstrapEvents.LevelLoadStarted);
        Assert.NotNull(BootstrapEvents.GameRestartStarted);
        Assert.NotNull(BootstrapEvents.MainMenuLoaded);
        Assert.Contains("[Info:Purr!] Purr! 0.1.0 loaded with 6 translated text(s) in en", Output.ToString());
    }

    [Fact]
    public void Push_to_talk_sends_while_the_key_is_held_and_logs_the_change() {
        Start();

        // V is held over two frames before the check, and the empty frame then lets it go.
        Game.Frame("V");
        Game.Frame("V");
        Assert.True(CatVoice.Transmitting);
        Game.Frame("");
        Assert.False(CatVoice.Transmitting);
        Assert.Contains("The microphone is on", Output.ToString());
        Assert.Contains("The microphone is off", Output.ToString());
    }

    [Fact]
    public void Open_microphone_sends_with_no_key() {
        Start("[Microphone]\nMode = OpenMic\n");

        Game.Frame("");
        Assert.True(CatVoice.Transmitting);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Mute_key_flips_and_saves_muted(bool notices) {
        Start($"[Screen]\nNotices = {notices}\n");

        // LeftControl and M go down together here, and on the next frame they are only held, so
        // GetKeyDown is false and mute does not flip back while V asks to send.
        Game.Frame("LeftControl M");
        Game.Frame("LeftControl M V");
        Assert.True(Controller.Settings.Muted.Value);
        Assert.Contains("Muted = True", File.ReadAllText(ConfigPath));
        Assert.False(CatVoice.Transmitting);
        // The empty frame lets the keys go, so the next LeftControl M is down again and flips mute
        // off.
        Game.Frame("");
        Game.Frame("LeftControl M");
        Assert.False(Controller.Settings.Muted.Value);
        // The notices come in order, off on muting and on on unmuting, and none when Notices is
        // false.
        Assert.Equal(notices ? new[] { "Microphone off", "Microphone on" } : Array.Empty<string>(), Notifications.Shown);
    }

    [Fact]
    public void Deafen_key_flips_and_saves_deafened() {
        Start();

        Game.Frame("LeftControl H");
        Game.Frame("LeftControl H V");
        Assert.True(Controller.Settings.Deafened.Value);
        Assert.Contains("Deafened = True", File.ReadAllText(ConfigPath));
        Assert.True(CatVoice.Deafened);
        Assert.False(CatVoice.Transmitting);
        Assert.Equal(new[] { "Headphones off" }, Notifications.Shown);
    }

    [Fact]
    public void No_key_works_while_typing_or_with_the_voice_chat_off() {
        Start();
        // "type" makes a focused chat field the selected object, and the keys on the same line
        // must then do nothing.
        Game.Frame("LeftControl M type");
        Game.Frame("V type");
        Assert.False(Controller.Settings.Muted.Value);
        Assert.False(CatVoice.Transmitting);

        // A second Start resets the statics and rewrites the file, so one test can check both
        // cases.
        Start("[Voice]\nEnabled = false\n");
        Game.Frame("LeftControl M");
        Game.Frame("V");
        Assert.False(Controller.Settings.Muted.Value);
        Assert.False(CatVoice.Transmitting);
        Assert.Empty(Notifications.Shown);
    }

    [Fact]
    public void Settings_reach_the_voice_chat_each_frame() {
        // The file's Volume of 5 is expected to reach the voice chat as 2.
        Start("[Voice]\nVolume = 5\n[Sound]\nSound = Flat\nHearDistance = 40\nFullVolumeDistance = 4.5\n");

        Game.Frame("");
        Assert.Equal(2f, CatVoice.Volume);
        Assert.Equal(VoiceSound.Flat, CatVoice.Sound);
        Assert.Equal(40f, CatVoice.HearDistance);
        Assert.Equal(4.5f, CatVoice.FullVolumeDistance);
        Assert.False(CatVoice.Deafened);

        // Setting LocalValue also rewrites the file, and turning the voice chat off must deafen on
        // the next frame.
        Controller.Settings.Enabled.LocalValue = false;
        Game.Frame("");
        Assert.True(CatVoice.Deafened);
    }

    [Fact]
    public void List_shows_who_is_talking_you_first() {
        Start("[Screen]\nCorner = BottomLeft\n");

        // The others talk in the order 3, 2, so with V sending the list is You, then Kitty, then
        // Tom.
        Game.Frame("talk 3 2");
        Game.Frame("V");
        Assert.Equal(new[] { "You", "Kitty", "Tom" }, Game.List()!.Items);
        Assert.Equal("Talking", Game.List()!.Title);
        Assert.Equal(new UnityEngine.Vector2(0f, 0f), Game.List()!.Rect.anchorMin);

        // "menu" flips IsGameMenuOpen, so the list hides while the menu is open and comes back
        // when it shuts.
        Game.Frame("V menu");
        Assert.Null(Game.List());
        Game.Frame("V menu");
        Assert.NotNull(Game.List());
        // A bare "talk" clears Talking and holds no keys, so nobody talks and no list is shown.
        Game.Frame("talk");
        Assert.Null(Game.List());

        Controller.Settings.ShowSpeakers.LocalValue = false;
        Game.Frame("V");
        Assert.Null(Game.List());
    }

    [Fact]
    public void Name_tags_go_green_while_their_players_talk() {
        Start();

        Game.Frame("talk 2");
        Game.Frame("V");
        Assert.Equal(new[] { "Tom" }, Game.Green());
        Game.Frame("talk 3");
        Assert.Equal(new[] { "Kitty" }, Game.Green());

        Controller.Settings.NameTags.LocalValue = false;
        Game.Frame("");
        Assert.Empty(Game.Green());
    }

    [Fact]
    public void Leaving_a_level_takes_the_list_down_and_the_colours_back() {
        Start();
        Game.Frame("talk 2");

        // Each leave event is invoked directly, without the Frame word that would replace
        // HudLayer.Root, so its handler alone must take the list down. Tom still talks, so the
        // next empty frame shows it again.
        foreach (var leave in new[] { BootstrapEvents.LevelLoadStarted, BootstrapEvents.GameRestartStarted, BootstrapEvents.MainMenuLoaded }) {
            Game.Frame("");
            Assert.NotNull(Game.List());
            Assert.NotEmpty(Game.Green());

            leave!();
            Assert.Null(Game.List());
            Assert.Empty(Game.Green());
        }
    }
}
