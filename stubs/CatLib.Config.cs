// Stand-in for Cat Lib's settings: a plugin's texts, and its settings file BepInEx/config/<GUID>.cfg under the game's folder.
namespace CatLib.Config;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx;
using BepInEx.Configuration;
using BepInEx.Unity.IL2CPP;
using BepInEx.Unity.IL2CPP.Configuration;
using CatLib.Localization;

/// <summary>One plugin's settings file and texts.</summary>
public sealed class CatSettings {
    private readonly string _path;
    /// <summary>The values found in the file, by "Section.Key".</summary>
    private readonly Dictionary<string, string> _found = new Dictionary<string, string>();
    private readonly List<(string Section, string Key, string Description, Func<object> Value)> _settings = new List<(string, string, string, Func<object>)>();

    private CatSettings(BasePlugin plugin) {
        Texts = new TextCatalog(plugin.GetType());
        _path = Path.Combine("BepInEx", "config", plugin.GetType().GetCustomAttribute<BepInPlugin>()!.GUID + ".cfg");
        if (!File.Exists(_path)) {
            return;
        }

        var section = "";
        foreach (var line in File.ReadAllLines(_path).Select(line => line.Trim())) {
            var equals = line.IndexOf('=');
            if (line.StartsWith('[') && line.EndsWith(']')) {
                section = line[1..^1];
            }
            else if (!line.StartsWith('#') && equals > 0) {
                _found[section + "." + line[..equals].Trim()] = line[(equals + 1)..].Trim();
            }
        }
    }

    public static CatSettings For(BasePlugin plugin) {
        return new CatSettings(plugin);
    }

    public TextCatalog Texts { get; }

    /// <summary>A setting of this player's own: the file's value if it has one that reads, else the default.</summary>
    public Setting<T> Local<T>(string section, string key, T defaultValue, string description, AcceptableValueBase? acceptable = null) where T : notnull {
        var value = defaultValue;
        if (_found.TryGetValue(section + "." + key, out var text)) {
            try {
                value = (T)Parse(typeof(T), text);
            } catch (Exception) {
                // A value that does not read keeps the default, as a settings file edited by hand may hold anything.
            }
        }

        var setting = new Setting<T>(this, value, acceptable);
        _settings.Add((section, key, description, () => setting.LocalValue));
        Save();
        return setting;
    }

    /// <summary>Writes every setting to the file.</summary>
    internal void Save() {
        var lines = new List<string>();
        foreach (var section in _settings.GroupBy(setting => setting.Section)) {
            lines.Add($"[{section.Key}]");
            foreach (var setting in section) {
                lines.Add("");
                lines.Add("## " + setting.Description);
                lines.Add($"{setting.Key} = {Convert.ToString(setting.Value(), CultureInfo.InvariantCulture)}");
            }

            lines.Add("");
        }

        Directory.CreateDirectory(Path.GetDirectoryName(_path)!);
        File.WriteAllLines(_path, lines);
    }

    private static object Parse(Type type, string text) {
        if (type == typeof(KeyboardShortcut)) {
            return KeyboardShortcut.Parse(text);
        }

        return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }
}

/// <summary>One setting, kept within what it accepts.</summary>
public sealed class Setting<T> where T : notnull {
    private readonly CatSettings _owner;
    private readonly AcceptableValueBase? _acceptable;
    private T _value;

    internal Setting(CatSettings owner, T value, AcceptableValueBase? acceptable) {
        _owner = owner;
        _acceptable = acceptable;
        _value = Clamp(value);
    }

    /// <summary>The value in force: the player's own.</summary>
    public T Value => LocalValue;

    /// <summary>The player's own value; setting it writes the file.</summary>
    public T LocalValue {
        get => _value;
        set {
            _value = Clamp(value);
            _owner.Save();
        }
    }

    private T Clamp(T value) {
        return _acceptable == null ? value : (T)_acceptable.Clamp(value);
    }
}
