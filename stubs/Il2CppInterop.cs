// Stand-in for Il2CppInterop's base of every game object seen from C#.
namespace Il2CppInterop.Runtime.InteropTypes;

using System;
using System.Threading;

/// <summary>An object of the game, known by its pointer.</summary>
public class Il2CppObjectBase {
    private static long _last;

    /// <summary>Unique per object.</summary>
    public IntPtr Pointer { get; } = new IntPtr(Interlocked.Increment(ref _last));

    /// <summary>Whether the game has collected the object behind it.</summary>
    public bool WasCollected { get; set; }
}
