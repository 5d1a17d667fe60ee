// Stand-in for BepInEx's log source: it writes to the console.
namespace BepInEx.Logging;

using System;

/// <summary>A plugin's log.</summary>
public sealed class ManualLogSource {
    public ManualLogSource(string sourceName) {
        SourceName = sourceName;
    }

    public string SourceName { get; }

    /// <summary>Writes one line, as <c>[Level:Name] text</c>.</summary>
    public void Log(string level, object data) {
        Console.WriteLine($"[{level}:{SourceName}] {data}");
    }
}
