// Stand-in for Cat Lib's translations, read from the plugin's embedded <namespace>.Lang.<language>.json.
namespace CatLib.Localization;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

/// <summary>A plugin's texts in every language it ships.</summary>
public sealed class TextCatalog {
    private readonly Dictionary<string, Dictionary<string, string>> _texts = new Dictionary<string, Dictionary<string, string>>();

    internal TextCatalog(Type plugin) {
        var prefix = plugin.Namespace + ".Lang.";
        foreach (var name in plugin.Assembly.GetManifestResourceNames().Where(name => name.StartsWith(prefix) && name.EndsWith(".json"))) {
            using var stream = plugin.Assembly.GetManifestResourceStream(name)!;
            _texts[name[prefix.Length..^".json".Length]] = JsonSerializer.Deserialize<Dictionary<string, string>>(stream)!;
        }
    }

    public IEnumerable<string> Languages => _texts.Keys;

    /// <summary>The texts in all languages.</summary>
    public int Count => _texts.Values.Sum(texts => texts.Count);

    /// <summary>The text in the player's language, else in English, else the key itself.</summary>
    public string Get(string key) {
        foreach (var language in new[] { CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, "en" }) {
            if (_texts.TryGetValue(language, out var texts) && texts.TryGetValue(key, out var text)) {
                return text;
            }
        }

        return key;
    }
}
