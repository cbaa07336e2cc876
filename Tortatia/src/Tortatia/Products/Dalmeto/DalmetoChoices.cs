/*
 * Holds the current selection for each rack option as DataViewModel properties, and supplies the
 * static option lists a caller can offer for them. Connector, beam type, safety bar and color
 * lists are fixed. Frame types depend on the chosen connector, and beam sizes depend on both
 * connector and beam type, so those lists must be rebuilt after either of those selections
 * changes. Each list pairs a value with its display text; frame type and beam size labels come
 * from each value's GetDescription.
 */
using System.Collections.Generic;
using System.Linq;
using Tortatia.Products.Shared;

namespace Tortatia.Products.Dalmeto
{
	public class DalmetoChoices
	{
		public DataViewModel<RackingSupplierEnum> RackingSupplier { get; set; }
		public DataViewModel<ConnectorTypeEnum> ConnectorType { get; set; }
		public DataViewModel<DalmetoFrameType> FrameType { get; set; }
		public DataViewModel<string> FrameMaxMinCapacity { get; set; }
		public DataViewModel<BeamTypeEnum> BeamType { get; set; }
		public DataViewModel<BeamSize> BeamSize { get; set; }
		public DataViewModel<string> BeamMaxMinCapacity { get; set; }
		public DataViewModel<SafetyBarTypeEnum> SafetyBarType { get; set; }
		public DataViewModel<int> SafetyBarQuantity { get; set; }
		public DataViewModel<ColorTypeEnum> ColorTypeFrames { set; get; }
		public DataViewModel<ColorTypeEnum> ColorTypeBeams { set; get; }
		public DataViewModel<double> RackingDepth { get; set; }
		public DataViewModel<double> RackingWidth { get; set; }
		public DataViewModel<string> BeamCapacity { get; set; }
		public DataViewModel<double> RackingHeight { get; set; }
		public DataViewModel<int> PalletsPerBay { set; get; }
		public DataViewModel<string> FrameCapacity { get; set; }

		public static IList<Choice<ConnectorTypeEnum>> GetConnectorTypes()
		{
            return new[]
			{
				new Choice<ConnectorTypeEnum>(ConnectorTypeEnum.Redirack, "Redirack"),
				new Choice<ConnectorTypeEnum>(ConnectorTypeEnum.Teardrop, "Teardrop"),
			};
		}

		/// <summary>
		/// Returns 14 frame types for Redirack, 1 for Teardrop, and an empty list for any other
		/// connector value. The order of the Add calls is the order of the returned choices.
		/// </summary>
		public static IList<Choice<DalmetoFrameType>> GetFrameTypesChoices(ConnectorTypeEnum connectorType)
		{
			List<DalmetoFrameType> frameTypes = new List<DalmetoFrameType>();

			switch (connectorType)
			{
				case ConnectorTypeEnum.Redirack:
					{
						// Bolted frames come first, plain then knock-down in matching sizes and
						// gauges, followed by the welded frames.
						frameTypes.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA);
						frameTypes.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_14GA);
						frameTypes.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_13GA);
						frameTypes.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_12GA);
						frameTypes.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA_Knock_Down);
						frameTypes.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_14GA_Knock_Down);
						frameTypes.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_13GA_Knock_Down);
						frameTypes.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_12GA_Knock_Down);
						frameTypes.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_2_14GA);
						frameTypes.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_2_13GA);
						frameTypes.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_3_25_14GA);
						frameTypes.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_3_25_13GA);
						frameTypes.Add(DalmetoFrameTypes.Welded_Frame_4_X_3_13GA);
						frameTypes.Add(DalmetoFrameTypes.Welded_Frame_4_X_3_12GA);
					}
					break;
				case ConnectorTypeEnum.Teardrop:
					{
						frameTypes.Add(DalmetoFrameTypes.Welded_Frame_3_X_1_625_14GA);
					}
					break;
				default:
					break;
			}

			// Each label is built by DalmetoFrameType.GetDescription, so it reflects the frame's
			// type, size, gauge and knock-down flag rather than its field name.
			return frameTypes.Select(choice => new Choice<DalmetoFrameType>(choice, choice.GetDescription())).ToList();
		}

		public static IList<Choice<BeamTypeEnum>> GetBeamTypes()
		{

			return new[]
		   {
			new Choice<BeamTypeEnum>(BeamTypeEnum.Box, "Box Beam"),
			new Choice<BeamTypeEnum>(BeamTypeEnum.Step, "Step Beam"),
		   };
		}

		/// <summary>
		/// Picks sizes by connector, then by beam type. Redirack gives 10 box or 4 step sizes, and
		/// Teardrop gives 4 box or 3 step sizes. A beam type other than Box or Step, or an unknown
		/// connector, yields an empty list rather than an error.
		/// </summary>
		public static IList<Choice<BeamSize>> GetBeamSizesChoices(ConnectorTypeEnum connectorType, BeamTypeEnum beamType)
		{
			List<BeamSize> beamSizes = new List<BeamSize>();

			switch (connectorType)
			{
				case ConnectorTypeEnum.Redirack:
					{
						if (beamType == BeamTypeEnum.Box)
						{
							beamSizes.Add(BeamSizes.BeamSize_1_5__X_2_H);
							beamSizes.Add(BeamSizes.BeamSize_1_5__X_2_5_H);
							beamSizes.Add(BeamSizes.BeamSize_1_5__X_3_H);
							beamSizes.Add(BeamSizes.BeamSize_1_5__X_3_5_H);
							// Redirack box beams offer the same four sizes as Teardrop box beams,
							// plus the six that follow.
							beamSizes.Add(BeamSizes.BeamSize_1_5__X_4_H);
							beamSizes.Add(BeamSizes.BeamSize_1_5__X_5_H);

							beamSizes.Add(BeamSizes.BeamSize_2__X_4_H);
							beamSizes.Add(BeamSizes.BeamSize_2__X_5_H);
							beamSizes.Add(BeamSizes.BeamSize_2__X_6_H);
							beamSizes.Add(BeamSizes.BeamSize_2__X_7_H);
						}
						else if(beamType == BeamTypeEnum.Step)
						{
							beamSizes.Add(BeamSizes.BeamSize_2_5__X_3_625_H);
							beamSizes.Add(BeamSizes.BeamSize_2_5__X_4_H);
							beamSizes.Add(BeamSizes.BeamSize_2_5__X_4_5_H);
							beamSizes.Add(BeamSizes.BeamSize_2_5__X_5_H);
						}
						
					}
					break;
				case ConnectorTypeEnum.Teardrop:
					{
						if (beamType == BeamTypeEnum.Box)
						{
							
							beamSizes.Add(BeamSizes.BeamSize_1_5__X_2_H);
							beamSizes.Add(BeamSizes.BeamSize_1_5__X_2_5_H);
							beamSizes.Add(BeamSizes.BeamSize_1_5__X_3_H);
							beamSizes.Add(BeamSizes.BeamSize_1_5__X_3_5_H);
                        }
						else if (beamType == BeamTypeEnum.Step)
						{
							// BeamSize_2_5__X_3_H appears only in this Teardrop step list, while
							// _4_5_H and _5_H appear only for Redirack step beams.
							beamSizes.Add(BeamSizes.BeamSize_2_5__X_3_H);
							beamSizes.Add(BeamSizes.BeamSize_2_5__X_3_625_H);
							beamSizes.Add(BeamSizes.BeamSize_2_5__X_4_H);

						}
					}
					break;
				default:
					break;
			}

			// Labels come from each BeamSize's GetDescription, in the order the sizes were added.
			return beamSizes.Select(x => new Choice<BeamSize>(x, x.GetDescription())).ToList();
		}

		public static IList<Choice<SafetyBarTypeEnum>> GetSafetyBarTypes()
		{
            return new[]
			{
               new Choice<SafetyBarTypeEnum>(SafetyBarTypeEnum.SafetyBar, "SafetyBar"),
			   new Choice<SafetyBarTypeEnum>(SafetyBarTypeEnum.WaterfallFlareWireMeshDecking, "Waterfall Flare Wire Mesh Decking"),
            };
		}


		/// <summary>
		/// Builds the safety bar quantity list from ChoiceHelper's integer choices with bounds 0
		/// and 20.
		/// </summary>
		public static IList<Choice<int>>  GetSafetyBarQuantityChoices()
		{
			List<Choice<int>> choices = new List<Choice<int>>();

			choices.AddRange(ChoiceHelper.GetIntegerChoices(0, 20));

			// Each choice is rebuilt so its label is just the number's text, e.g. value 5 gets
			// label "5", whatever label ChoiceHelper produced.
			return choices.Select(choice => new Choice<int>(choice.Value, $"{choice.Value}")).ToList();
		}
		public static IList<Choice<ColorTypeEnum>> GetColorTypes()
		{
			return new[]
			{
				new Choice<ColorTypeEnum>(ColorTypeEnum.BlueMercury, "Blue Mercury"),
				new Choice<ColorTypeEnum>(ColorTypeEnum.LightGray, "Light Gray"),
				new Choice<ColorTypeEnum>(ColorTypeEnum.Orange, "Orange"),
			};
		}
	}
}
