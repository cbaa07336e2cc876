/*
 * Registers the Madix Wide Span shelving type. Depth and width choices hold the actual size as
 * their value, and their titles also show the nominal size. Its Id is the string that
 * Carriage.GetPlates matches to add Madix plates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;
using Choice = Foundation.Choice;

namespace Tortatia.Products.HD16MA
{
	public class MadixWideSpanShelving : AbstractShelving
	{
		public const string Id = "MadixWideSpan";

		public const string Title = "Madix Wide Span";

		public override string GetName()
		{
			return Id;
		}

		public static void Initialize()
		{
			RegisterShelving(Id, new MadixWideSpanShelving());
		}

		public static List<IChoice> CreateDepthDimensions(IList<float> values)
		{
			return values.Select(CreateDepthDimension).Cast<IChoice>().ToList();
		}

		static Choice CreateDepthDimension(float value)
		{
			var unitSystem = UnitSystem.Current.MeasureSystem;
			var actualSize = unitSystem.Format(value);
			// Nominal depth is the actual depth minus 2, so a value of 26 is titled with a nominal
			// of 24.
			var nominalSize = unitSystem.Format(value - 2) + " Nominal, " + actualSize + " Actual";
			return new Choice(value, nominalSize);
		}

		public static List<IChoice> CreateWidthDimensions(IList<float> values)
		{
			return values.Select(CreateWidthDimension).Cast<IChoice>().ToList();
		}

		static Choice CreateWidthDimension(float value)
		{
			var unitSystem = UnitSystem.Current.MeasureSystem;
			var actualSize = unitSystem.Format(value);
			// Nominal width is the actual width minus 2.25, so a value of 50.25 is titled with a
			// nominal of 48.
			var nominalSize = unitSystem.Format(value - 2.25) + " Nominal, " + actualSize + " Actual";
			return new Choice(value, nominalSize);
		}
	}
}
