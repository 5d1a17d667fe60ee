// Stand-in for Cat Lib's logger, over the plugin's BepInEx log.
namespace CatLib.Logging;

using System;
using BepInEx.Logging;

/// <summary>A plugin's log, by level.</summary>
public sealed class CatLogger {
    private readonly ManualLogSource _source;

    private CatLogger(ManualLogSource source) {
        _source = source;
    }

    public static CatLogger From(ManualLogSource source) {
        return new CatLogger(source);
    }

    public void Debug(string message) {
        _source.Log("Debug", message);
    }

    public void Info(string message) {
        _source.Log("Info", message);
    }

    public void Warning(string message) {
        _source.Log("Warning", message);
    }

    public void Error(string message, Exception exception) {
        _source.Log("Error", message + ": " + exception);
    }
}
