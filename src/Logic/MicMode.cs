namespace Purr.Logic;

/// <summary>
/// How the microphone decides to send: only while the key is held, or whenever Steam hears the player.
/// </summary>
public enum MicMode {
    /// <summary>Your voice is sent only while the key set for it is held down.</summary>
    PushToTalk,

    /// <summary>Your voice is sent as long as the microphone is on and Steam hears you.</summary>
    OpenMic,
}
