// Stand-in for the parts of Unity that the plugin touches; the start plays the game's part.
namespace UnityEngine;

using System.Collections.Generic;
using System.Linq;
using Il2CppInterop.Runtime.InteropTypes;

/// <summary>Any object of the engine.</summary>
public class Object : Il2CppObjectBase {
}

public readonly record struct Color(float r, float g, float b, float a = 1f);

public readonly record struct Vector2(float x, float y);

public sealed class Sprite : Object {
}

public enum KeyCode {
    A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    LeftShift,
    LeftControl,
    LeftAlt,
}

/// <summary>A thing in the scene, made of components.</summary>
public sealed class GameObject : Object {
    private readonly List<Component> _components = new List<Component>();

    public GameObject(string name) {
        this.name = name;
    }

    public string name { get; set; }
    public bool activeSelf { get; private set; } = true;

    public void SetActive(bool value) {
        activeSelf = value;
    }

    public T AddComponent<T>() where T : Component, new() {
        var component = new T { gameObject = this };
        _components.Add(component);
        return component;
    }

    public T? GetComponent<T>() where T : Component {
        return _components.OfType<T>().FirstOrDefault();
    }
}

/// <summary>A part of a game object.</summary>
public class Component : Object {
    public GameObject gameObject { get; internal set; } = null!;
}

/// <summary>Where a game object stands among the others.</summary>
public class Transform : Component {
    private readonly List<Transform> _children = new List<Transform>();
    private Transform? _parent;

    public void SetParent(Transform? parent) {
        _parent?._children.Remove(this);
        _parent = parent;
        parent?._children.Add(this);
    }

    /// <summary>The child of that name.</summary>
    public Transform? Find(string name) {
        return _children.FirstOrDefault(child => child.gameObject.name == name);
    }
}

/// <summary>Where a piece of the HUD stands on the screen.</summary>
public sealed class RectTransform : Transform {
    public Vector2 anchorMin { get; set; }
    public Vector2 anchorMax { get; set; }
    public Vector2 pivot { get; set; }
    public Vector2 anchoredPosition { get; set; }
}

/// <summary>The keyboard, frame by frame.</summary>
public static class Input {
    private static HashSet<KeyCode> _held = new HashSet<KeyCode>();
    private static HashSet<KeyCode> _down = new HashSet<KeyCode>();

    /// <summary>For the game: starts a frame with these keys held; a key is down on the first frame it is held.</summary>
    public static void StartFrame(IEnumerable<KeyCode> held) {
        var now = held.ToHashSet();
        _down = now.Except(_held).ToHashSet();
        _held = now;
    }

    public static bool GetKey(KeyCode key) {
        return _held.Contains(key);
    }

    public static bool GetKeyDown(KeyCode key) {
        return _down.Contains(key);
    }
}
