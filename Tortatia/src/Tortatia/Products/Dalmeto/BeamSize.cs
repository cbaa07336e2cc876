/*
 * Describes one beam cross-section by width and height and uses itself as the key into
 * BeamSizes.Capacities to build capacity and size text. Equality and hashing compare both
 * dimensions, so any instance with the same two values finds the same table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Tortatia.Products.Dalmeto;

public struct BeamSize : IEquatable<BeamSize> {
    public double Width;
    public double Height;

    /// <summary>
    /// The Dictionary indexer throws KeyNotFoundException for a size with no table, so every
    /// capacity method here fails for such a size.
    /// </summary>
    private List<(double length, double capacity)> GetAllCapacities() {
        return BeamSizes.Capacities[this];
    }

    private double GetMinimumCapacity() {
        return GetAllCapacities().Min(x => x.capacity);
    }

    private double GetMaximumCapacity() {
        return GetAllCapacities().Max(x => x.capacity);
    }

    /// <summary>
    /// Matches the length exactly. With no match, FirstOrDefault yields the default tuple, so a
    /// length such as 63 gives 0.
    /// </summary>
    private double GetCapacity(double length) {
        return GetAllCapacities().FirstOrDefault(x => x.length == length).capacity;
    }

    public string GetDescription() {
        return FormattableString.Invariant($"{Width}\" X {Height}\"H");
    }

    public string GetCapacityDescription(double length) {
        return $"Capacity per Beam {GetCapacity(length)} lbs";
    }

    /// <summary>
    /// Prints the maximum first: for 1.5 by 2 this gives "3590 - 600 lbs".
    /// </summary>
    public string GetCapacityRangeDescription() {
        return $"{GetMaximumCapacity()} - {GetMinimumCapacity()} lbs";
    }

    #region BEGIN SLOP

    /// <summary>
    /// Produces text such as BeamSize { Width = 1.5, Height = 2 }, with numbers in current-culture
    /// format.
    /// </summary>
    public override readonly string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("BeamSize");
        sb.Append(" { ");
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');
        return sb.ToString();
    }

    private readonly bool PrintMembers(StringBuilder builder)
    {
        builder.Append("Width = ");
        builder.Append(Width.ToString());
        builder.Append(", Height = ");
        builder.Append(Height.ToString());
        return true;
    }

    public static bool operator !=(BeamSize left, BeamSize right)
{
        return !(left == right);
}

public static bool operator ==(BeamSize left, BeamSize right)
{
        return left.Equals(right);
}

public override readonly int GetHashCode()
{
        return (EqualityComparer<double>.Default.GetHashCode(Width) * -1521134295 + EqualityComparer<double>.Default.GetHashCode(Height));
}

public override readonly bool Equals(object? obj)
{
        return obj is BeamSize argument && Equals(argument);
}

public readonly bool Equals(BeamSize other)
{
        return EqualityComparer<double>.Default.Equals(Width, other.Width) && EqualityComparer<double>.Default.Equals(Height, other.Height);
}
    #endregion END SLOP
}
