/*
 * Numeric limits and comparison tolerances, where Extended shares double's range.
 */
namespace Borland.Vcl.Units;

public sealed class Math
{
    /// <summary>
    /// Min values are the smallest positive magnitudes; MinComp equals -long.MaxValue.
    /// </summary>
    public static readonly float MinSingle = float.Epsilon;
    public static readonly float MaxSingle = float.MaxValue;
    public static readonly double MinDouble = double.Epsilon;
    public static readonly double MaxDouble = double.MaxValue;
    public static readonly double MinExtended = double.Epsilon;
    public static readonly double MaxExtended = double.MaxValue;
    public static readonly long MinComp = -9223372036854775807L;
    public static readonly long MaxComp = long.MaxValue;

    internal static readonly double SmallEpsilon = 1e-15;
    internal static readonly double LargeEpsilon = 1e-12;
}
