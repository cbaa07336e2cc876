/*
 * Describes one rack frame by type, width, depth, gauge and knock-down flag, and reads its load
 * ratings from a capacity table keyed by the whole value. A record struct compares every field, so
 * a lookup only matches a table key whose five fields are all equal. A requested height is rounded
 * up to the next 6-inch row between 36 and 96 before a rating is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.Products.Dalmeto
{
	public record struct DalmetoFrameType : IEquatable<DalmetoFrameType>
	{
		public enum TypeEnum
		{
			Bolted,
			Welded
		}
		
		public TypeEnum Type;
		public double Width;
		public double Depth;
		public int Gauge;
		public bool KnockDown;

		/// <summary>
		/// Sentinel meaning no rating. It is read from table rows and also returned for heights
		/// above 96.
		/// </summary>
		private const double NotAvailable = -1;
		//height, max capacity
		public readonly List<(double, double)> GetAllCapacities() => DalmetoFrameTypes.Capacities[this];
		/// <summary>
		/// Rows holding the sentinel are skipped. If every row is the sentinel, LINQ Min and Max on
		/// the empty sequence throw InvalidOperationException.
		/// </summary>
		public double GetMinimumCapacity() => GetAllCapacities().Where(x => x.Item2 != NotAvailable).Min(x => x.Item2);
		public double GetMaximumCapacity() => GetAllCapacities().Where(x => x.Item2 != NotAvailable).Max(x => x.Item2);

		public string CurrentCapacityDescription(double spacing)
		{
			double value = CurrentCapacity(spacing);
			
			// Formats with the current culture, unlike GetDescription. A sentinel result reads
			// "N/A" instead of "-1 lbs".
			return value == NotAvailable ? "Frame Capacity N/A" : $"Frame Capacity {value} lbs";
		}

		/// <summary>
		/// Any height up to 36, including zero or negative, uses the 36 row, and each later branch
		/// rounds up. For example, 50 reads the 54 row. If the matching row is absent,
		/// FirstOrDefault yields a default tuple, so the result is 0, not the sentinel.
		/// </summary>
		public double CurrentCapacity(double height)
		{
			double frameHeight = height; //in.

			double capacity;

			if (frameHeight <= 36)
			{
				capacity = GetAllCapacities().FirstOrDefault(x => x.Item1 == 36).Item2;
			}
			else if (frameHeight <= 42)
			{
				capacity = GetAllCapacities().FirstOrDefault(x => x.Item1 == 42).Item2;
			}
			else if (frameHeight <= 48)
			{
				capacity = GetAllCapacities().FirstOrDefault(x => x.Item1 == 48).Item2;
			}
			else if (frameHeight <= 54)
			{
				capacity = GetAllCapacities().FirstOrDefault(x => x.Item1 == 54).Item2;
			}
			else if (frameHeight <= 60)
			{
				capacity = GetAllCapacities().FirstOrDefault(x => x.Item1 == 60).Item2;
			}
			else if (frameHeight <= 66)
			{
				capacity = GetAllCapacities().FirstOrDefault(x => x.Item1 == 66).Item2;
			}
			else if (frameHeight <= 72)
			{
				capacity = GetAllCapacities().FirstOrDefault(x => x.Item1 == 72).Item2;
			}
			else if (frameHeight <= 78)
			{
				capacity = GetAllCapacities().FirstOrDefault(x => x.Item1 == 78).Item2;
			}
			else if (frameHeight <= 84)
			{
				capacity = GetAllCapacities().FirstOrDefault(x => x.Item1 == 84).Item2;
			}
			else if (frameHeight <= 90)
			{
				capacity = GetAllCapacities().FirstOrDefault(x => x.Item1 == 90).Item2;
			}
			else if (frameHeight <= 96)
			{
				capacity = GetAllCapacities().FirstOrDefault(x => x.Item1 == 96).Item2;
			}
			else
			{
				capacity = NotAvailable;
			}

			return capacity;
		}

		public string GetDescription()
		{
			// Any value outside the two enum members gives an empty type name, leaving the label
			// starting with a space.
			var typeName = Type == TypeEnum.Bolted ? "Bolted" : Type == TypeEnum.Welded ? "Welded" : "";
			var knockDown = KnockDown ? " Knock-Down" : "";

			// Uses the invariant culture so decimals always use a dot. For example, Bolted, Depth
			// 3.25, Width 2.69, Gauge 14, knock-down gives: Bolted Frame 3.25" X 2.69" (14GA)
			// Knock-Down.
			return FormattableString.Invariant($"{typeName} Frame {Depth}\" X {Width}\" ({Gauge}GA){knockDown}");
		}
	}
}
