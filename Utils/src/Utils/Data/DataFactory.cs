/*
 * Builds value-to-label dictionaries for choice lists: consecutive integers, or measures labelled
 * by the current unit system or by MeasureService. Labels are formatted once at build time, and a
 * repeated value makes Dictionary.Add throw.
 */
using System.Collections.Generic;
using Foundation;
using Utils.Core;

namespace Utils.Data {
	public class DataFactory {
		public static Dictionary<int, string> RangeInteger (int min, int max) {
			var data = new Dictionary<int, string>();
			// Both ends are inclusive: RangeInteger(1, 3) gives 1, 2 and 3, and a min above max
			// gives an empty dictionary.
			for (int i = min; i <= max; ++i) {
				data.Add (i, i.ToString());
			}
			return data;
		}

		public static Dictionary<float, string> RangeMeasure (float start, float end, float incr) {
			var data = new Dictionary<float, string>();
			// incr must be positive for the loop to end; start 0, end 1 and incr 0.5 give the keys
			// 0, 0.5 and 1.
			for (float i = start; i <= end; i += incr) {
				data.Add (i, UnitSystem.Current.MeasureSystem.Format (i));
			}
			return data;
		}

		public static Dictionary<float, string> RangeMeasure (GenericCollection<float> values) {
			var data = new Dictionary<float, string>();
			foreach (float value in values) {
				data.Add (value, UnitSystem.Current.MeasureSystem.Format (value));
			}
			return data;
		}

		public static Dictionary<float, string> RangeMeasure1M (GenericCollection<float> values) {
			var data = new Dictionary<float, string>();
			foreach (float value in values) {
				data.Add (value, MeasureService.FormatMeasure1M (value));
			}
			return data;
		}
	}
}
