// Stand-in for Cat Lib's game events: the game invokes each at its moment.
namespace CatLib.Game.Events;

using System;

public static class BootstrapEvents {
    public static Action? LevelLoadStarted;
    public static Action? GameRestartStarted;
    public static Action? MainMenuLoaded;
}
