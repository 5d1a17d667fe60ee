namespace Purr;

/// <summary>The mod's own identity, in one place so that the plugin's attribute and its log say the same thing.</summary>
public static class PluginMeta {
    /// <summary>
    /// The attribute reads these, so a change to Guid makes it a different plugin for BepInEx.
    /// </summary>
    public const string Guid = "catlib.purr";
    public const string Name = "Purr!";
    public const string Version = "0.1.0";
}
