namespace Purr;

using System;
using System.Linq;
using CatLib.Config;
using CatLib.Core;
using CatLib.Game;
using CatLib.Game.Events;
using CatLib.Localization;
using CatLib.Logging;
using CatLib.Net;
using CatLib.UI;
using CatLib.Voice;
using Purr.Logic;
using Purr.Scene;
using Purr.Settings;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Turns the keys and the settings into what the voice chat does and shows.
///
/// The keys are read every frame, and nothing is read while a text field has the keyboard, so typing a letter never works a key.
/// </summary>
public sealed partial class PurrController {
    private readonly CatLogger _log;
    private readonly TextCatalog _texts;
    private readonly SpeakersView _speakers = new SpeakersView();
    private readonly NameTags _tags;

    private Sprite? _icon;
    private bool _iconTried;
    private bool _wasTransmitting;

    public PurrController(CatLogger log, TextCatalog texts, VoiceSettings settings) {
        _log = log;
        _texts = texts;
        Settings = settings;
        _tags = new NameTags(log);
    }

    /// <summary>Where the mod picture lives among the plugin's embedded resources.</summary>
    public const string IconResource = "Purr.Icons.mic.png";

    public VoiceSettings Settings { get; }

    /// <summary>
    /// Reads the keys and shows who is talking, once per frame. A problem here must never stop the next frame, so anything reaching
    /// it is written down and the frame carries on.
    /// </summary>
    public void Update() {
        // Each of the three steps runs in turn, so a throw in ReadKeys also skips Apply and Draw
        // for that frame; the next frame tries all three again.
        try {
            ReadKeys();
            Apply();
            Draw();
        } catch (Exception ex) {
            _log.Error("Voice chat update failed", ex);
        }
    }

    /// <summary>Takes down what is shown and clears the talking marks, to be done when leaving a level or the game.</summary>
    public void Forget() {
        _speakers.Destroy();
        _tags.Clear();
    }

    /// <summary>Checks the toggle keys, and says each change.</summary>
    private void ReadKeys() {
        // With the voice chat off, the toggle keys do nothing and say nothing, so Muted and
        // Deafened keep their values until it is back on.
        if (!Settings.Enabled.Value || IsTyping()) {
            return;
        }

        if (Settings.MuteKey.Value.IsDown()) {
            // The new value comes from the current one, so a key that reads as down on two frames
            // would flip the switch back.
            var muted = !Settings.Muted.Value;
            // Only the local value is written, and the notice says the value just set, not one
            // read back.
            Settings.Muted.LocalValue = muted;
            Notice(MicLogic.MuteNotice(muted));
        }

        if (Settings.DeafenKey.Value.IsDown()) {
            var deafened = !Settings.Deafened.Value;
            Settings.Deafened.LocalValue = deafened;
            Notice(MicLogic.DeafenNotice(deafened));
        }
    }

    /// <summary>Puts the settings into the voice chat, and writes the moment your microphone goes on or off into the log.</summary>
    private void Apply() {
        var enabled = Settings.Enabled.Value;
        // Typing is checked before the key, so holding the push-to-talk letter in a chat box sends
        // no voice.
        var held = !IsTyping() && Held(Settings.PushToTalkKey.Value);
        var transmitting = MicLogic.Transmits(enabled, Settings.Mode.Value, held, Settings.Muted.Value, Settings.Deafened.Value);
        // Only a change is logged, so an unchanged microphone writes nothing each frame; the first
        // frame logs only if it starts transmitting, since the field starts false.
        if (transmitting != _wasTransmitting) {
            _wasTransmitting = transmitting;
            _log.Debug(transmitting ? "The microphone is on" : "The microphone is off");
        }

        // These are written every frame, so a settings change reaches the voice chat on the next
        // frame without any event.
        CatVoice.Transmitting = transmitting;
        // CatVoice takes the opposite of Hears, so turning the voice chat off also deafens, and
        // not only the Deafened switch.
        CatVoice.Deafened = !MicLogic.Hears(enabled, Settings.Deafened.Value);
        CatVoice.Volume = Settings.Volume.Value;
        CatVoice.Sound = Settings.Sound.Value;
        CatVoice.HearDistance = Settings.HearDistance.Value;
        CatVoice.FullVolumeDistance = Settings.FullVolumeDistance.Value;
    }

    /// <summary>Shows the list of who is talking, and colours the names over the cats of the other players talking.</summary>
    private void Draw() {
        var speakers = CatVoice.Speakers;
        // The list also hides with zero speakers, so an empty box is never drawn.
        if (Settings.Enabled.Value && Settings.ShowSpeakers.Value && !HudLayer.IsGameMenuOpen && speakers.Count > 0) {
            var names = MicLogic.SpeakerNames(speakers, CatVoice.LocalId, CatNetwork.PlayerName, _texts.Get("speakers.you"));
            _speakers.Show(names, Icon(), _texts.Get("speakers.title"), Settings.Corner.Value);
        }
        else {
            _speakers.Hide();
        }

        if (Settings.Enabled.Value && Settings.NameTags.Value) {
            // The local player is left out here, so your own name tag is never coloured.
            _tags.Show(speakers.Where(id => id != CatVoice.LocalId).ToList());
        }
        else {
            _tags.Clear();
        }
    }

    /// <summary>Says the change on the screen, unless that is switched off or there is nothing to say.</summary>
    private void Notice(MicNotice notice) {
        if (notice == MicNotice.None || !Settings.Notices.Value) {
            return;
        }

        // The key is "notice." plus the enum name, for example "notice.MicrophoneOff", so renaming
        // a MicNotice member also needs the translations renamed.
        Notifications.Show(_texts.Get("notice." + notice));
    }

    /// <summary>The mod picture, so it is looked for only the once.</summary>
    private Sprite? Icon() {
        // _iconTried is set before the load, so a missing resource that gives null is not looked
        // for again every frame.
        if (!_iconTried) {
            _iconTried = true;
            _icon = UiSprites.FromResource(typeof(PurrController).Assembly, IconResource);
        }

        return _icon;
    }

    /// <summary>Whether a text field has the keyboard right now, so that keys typed into it are not taken as the mod's keys.</summary>
    private static bool IsTyping() {
        try {
            var events = EventSystem.current;
            var selected = events == null ? null : events.currentSelectedGameObject;
            if (selected == null) {
                return false;
            }

            var input = selected.GetComponent<TMP_InputField>();
            return input != null && input.isFocused;
        } catch (Exception) {
            return false;
        }
    }
}
