// Stand-in for Cat Lib's frame loop: the game invokes Update once per frame.
namespace CatLib.Core;

using System;

public static class FrameLoop {
    /// <summary>Runs once per frame.</summary>
    public static Action? Update;
}
