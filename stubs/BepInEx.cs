// Stand-in for BepInEx's plugin attributes: here the start and the Cat Lib stand-ins read them.
namespace BepInEx;

using System;

/// <summary>Names a plugin to BepInEx.</summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class BepInPlugin : Attribute {
    public BepInPlugin(string guid, string name, string version) {
        GUID = guid;
        Name = name;
    }

    public string GUID { get; }
    public string Name { get; }
}

/// <summary>Says which plugin has to be loaded first.</summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class BepInDependency : Attribute {
    public enum DependencyFlags {
        HardDependency = 1,
        SoftDependency = 2,
    }

    public BepInDependency(string guid, DependencyFlags flags) {
    }
}
