// Stand-in for Unity's event system: which game object has the keyboard.
namespace UnityEngine.EventSystems;

/// <summary>The UI's input.</summary>
public sealed class EventSystem {
    public static EventSystem? current { get; set; }

    public GameObject? currentSelectedGameObject { get; set; }
}
