// Stand-in for TextMeshPro's texts and input fields.
namespace TMPro;

using UnityEngine;

/// <summary>A text on the screen or over a cat.</summary>
public class TMP_Text : Component {
    public string text { get; set; } = "";
    public Color color { get; set; } = new Color(1f, 1f, 1f);
}

/// <summary>A field the player types into.</summary>
public sealed class TMP_InputField : Component {
    public bool isFocused { get; set; }
}
