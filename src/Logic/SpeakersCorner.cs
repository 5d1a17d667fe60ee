namespace Purr.Logic;

/// <summary>The corner of the screen the list of who is talking goes to.</summary>
public enum SpeakersCorner {
    // The settings store the corner by its name, so renaming a member drops a saved choice.
    TopLeft,
    TopRight,
    BottomLeft,
    BottomRight,
}
