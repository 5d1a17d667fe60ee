namespace Purr.Logic;

/// <summary>
/// What is said on the screen when one of the two switches is turned by a key.
/// </summary>
public enum MicNotice {
    /// <summary>Nothing to say.</summary>
    None,

    /// <summary>Your microphone has been turned off: nobody hears you until it is turned back on.</summary>
    MicrophoneOff,

    /// <summary>Your microphone has been turned back on.</summary>
    MicrophoneOn,

    /// <summary>The headphones have been turned off: you hear nobody and your microphone is off too.</summary>
    HeadphonesOff,

    /// <summary>The headphones have been turned back on, so you hear the other players again.</summary>
    HeadphonesOn,
}
