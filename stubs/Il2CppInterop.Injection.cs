// Stand-in for Il2CppInterop's class injector: empty, the plugin's using needs only the namespace.
namespace Il2CppInterop.Runtime.Injection;

/// <summary>Registers C# classes with the game; nothing here needs it.</summary>
public static class ClassInjector {
}
