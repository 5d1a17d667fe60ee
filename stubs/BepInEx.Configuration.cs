// Stand-in for BepInEx's ranges of accepted setting values.
namespace BepInEx.Configuration;

using System;

/// <summary>What a setting accepts.</summary>
public abstract class AcceptableValueBase {
    /// <summary>The value brought within what is accepted.</summary>
    public abstract object Clamp(object value);
}

/// <summary>Accepts the values from a minimum to a maximum.</summary>
public sealed class AcceptableValueRange<T> : AcceptableValueBase where T : IComparable {
    private readonly T _min;
    private readonly T _max;

    public AcceptableValueRange(T minValue, T maxValue) {
        _min = minValue;
        _max = maxValue;
    }

    public override object Clamp(object value) {
        var given = (T)value;
        return given.CompareTo(_min) < 0 ? _min : given.CompareTo(_max) > 0 ? _max : given;
    }
}
