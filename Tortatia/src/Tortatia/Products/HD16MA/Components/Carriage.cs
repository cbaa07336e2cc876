/*
 * Turns a list of section lengths along Y and a set of option flags into the child products of one
 * carriage. Calculate, Render and Draw all work only by walking Children, which gathers trolleys,
 * side members, shafts, plates, columns, bumpers, card holders, an optional frame rail and
 * optional shelving. Shafts and plates are derived from the trolley layout that GetTrolleys
 * computes. Children read Parent for colors, rail type and sections, so Parent must be set before
 * any of them run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.MoMoney;

namespace Tortatia.Products.HD16MA.Components
{
	public class Carriage : Row
	{
		/// <summary>
		/// Margin kept on each side for a bumper. It matches Bumper.Width: 1.5 with the safety
		/// brake, 1 without.
		/// </summary>
		private double BumperOffset => MechanicalSafetyBrake ? 1.5 : 1;

		/// <summary>
		/// Example: RackingDepth 24, not back to back, brake on gives 1.5 + 24 + 1.5 = 27.
		/// </summary>
		public override double FullWidth => BumperOffset + Width + BumperOffset;

		/// <summary>
		/// Racking (MadixWideSpan or HD16MAOtherShelving)
		/// </summary>
		public string Racking { get; set; }


		public bool BackToBack { get; set; }

		/// <summary>
		/// In inches.
		/// </summary>
		public double RackingDepth { get; set; }

		/// <summary>
		/// In inches.
		/// </summary>
		public double FlueSpacer { get; set; }

		public bool DualAccess { get; set; }

		public bool MechanicalSafetyBrake { get; set; }

		/// <summary>
		/// In inches.
		/// </summary>
		public List<double> Sections { get; }

		public Product Shelving { get; set; }

		public BOM quote { get; set; }

		/// <summary>
		/// Racking span across X. Back to back it is two depths plus the flue spacer, e.g. 24 * 2 +
		/// 6 = 54; otherwise it is one depth.
		/// </summary>
		public double Width => BackToBack ? RackingDepth * 2 + FlueSpacer : RackingDepth;

		public Carriage()
		{
			// Sections has no setter, so callers fill this list in place.
			Sections = new List<double>();
		}


		/// <summary>
		/// Builds new child objects on every enumeration, so edits made to a yielded child are gone
		/// on the next pass. The frame rail is added only with the brake, and Shelving only when it
		/// is set.
		/// </summary>
		public IEnumerable<Product> Children
		{
			get
			{
				foreach (var trolley in GetTrolleys())
				{
					yield return trolley;
				}

				foreach (var sideMember in GetSideMembers())
				{
					yield return sideMember;
				}

				foreach (var shaft in GetShafts())
				{
					yield return shaft;
				}

				foreach (var plate in GetPlates())
				{
					yield return plate;
				}

				foreach (var columnProduct in GetColumnProducts())
				{
					yield return columnProduct;
				}

				foreach (var bumper in GetBumpers())
				{
					yield return bumper;
				}

				foreach (var cardHolder in GetCardHolders())
				{
					yield return cardHolder;
				}

				if (MechanicalSafetyBrake)
				{
					yield return GetFrameRails();
				}

				if (Shelving != null)
				{
					yield return Shelving;
				}
			}
		}

		/// <summary>
		/// Splits totalLength into pieces of at most maxLength, shortening a full piece whenever a
		/// remainder under minLength would be left. Example with 200, 96 and 12 gives [96, 92, 12].
		/// A total of zero or less gives an empty list. A total below minLength gives one minLength
		/// piece, so the pieces can sum to more than the input.
		/// </summary>
		private static List<double> SplitLength(double totalLength, double maxLength, double minLength)
		{
			var lengths = new List<double>();

			while (totalLength > 0)
			{
				if (totalLength >= maxLength)
				{
					var remain = totalLength - maxLength;

					// Shrinks this piece so that exactly minLength remains, e.g. a remainder of 8
					// makes the piece 96 - 4 = 92.
					if (remain < minLength)
					{
						var extraNeeded = minLength - remain;
						var newLength = maxLength - extraNeeded;

						lengths.Add(newLength);
						totalLength -= newLength;
					}
					else
					{
						lengths.Add(maxLength);
						totalLength -= maxLength;
					}
				}
				else
				{
					if (totalLength >= minLength)
					{
						lengths.Add(totalLength);
						break;
					}
					else
					{
						// A short tail joins the last piece if that piece stays within maxLength;
						// otherwise a whole minLength piece is added.
						if (lengths.Count > 0 && lengths[lengths.Count - 1] + totalLength <= maxLength)
						{
							lengths[lengths.Count - 1] += totalLength;
							break;
						}
						else
						{
							lengths.Add(minLength);
							totalLength -= minLength;
						}
					}
				}
			}

			return lengths;
		}

		/// <summary>
		/// The rail length adds 3.125 + 6, or 3.125 + 12 with DualAccess, to the sections total.
		/// Example: sections 48 and 48 give 105.125, which splits into 93.125 and 12.
		/// </summary>
		public FrameRail GetFrameRails()
		{
			var frameRail = new FrameRail(Width);
			var maxLength = 96;
			var minLength = 12;

			var columnAddition = DualAccess ? 3.125 + 12.0 : 3.125 + 6.0;

			var lengths = SplitLength(Sections.Sum() + columnAddition, maxLength, minLength);

			frameRail.AddSegment(lengths);

			return frameRail;
		}

		/// <summary>
		/// Each trolley factory copies Parent's color and seismic rail setting plus this Width and
		/// brake flag. The starter sits at Y 0, enders at the sections total, and adders at the
		/// given position. Only the starter and the standard ender copy DualAccess.
		/// </summary>
		public Trolley GetStarterTrolley()
		{
			return new Trolley
			{
				Location = new Point(0, 0, 0),
				HasSeismicRail = Parent.RailType == HD16MASystem.RailTypeEnum.Seismic,
				Type = Trolley.TrolleyType.Starter,
				Color = Parent.Color,
				Width = Width,
				DualAccess = DualAccess,
				MechanicalSafetyBrake = MechanicalSafetyBrake,
				Position = 0
			};
		}

		public Trolley GetEnderStandardTrolley()
		{
			return new Trolley
			{
				Location = new Point(0, Sections.Sum(), 0),
				HasSeismicRail = Parent.RailType == HD16MASystem.RailTypeEnum.Seismic,
				Type = Trolley.TrolleyType.Ender,
				Color = Parent.Color,
				Width = Width,
				DualAccess = DualAccess,
				MechanicalSafetyBrake = MechanicalSafetyBrake,
				Position = 0
			};
		}

		public Trolley GetEnderBrakeTrolley()
		{
			return new Trolley
			{
				Location = new Point(0, Sections.Sum(), 0),
				HasSeismicRail = Parent.RailType == HD16MASystem.RailTypeEnum.Seismic,
				Type = Trolley.TrolleyType.EnderBrake,
				Color = Parent.Color,
				Width = Width,
				MechanicalSafetyBrake = MechanicalSafetyBrake,
				Position = 0
			};
		}

		public Trolley GetEnderBrakeTrolleyDualSection()
		{
			return new Trolley
			{
				Location = new Point(0, Sections.Sum(), 0),
				HasSeismicRail = Parent.RailType == HD16MASystem.RailTypeEnum.Seismic,
				Type = Trolley.TrolleyType.EnderBrakeDual,
				Color = Parent.Color,
				Width = Width,
				MechanicalSafetyBrake = MechanicalSafetyBrake,
				Position = 0
			};
		}

		public Trolley GetAdderStandardTrolley(double position)
		{
			return new Trolley
			{
				Location = new Point(0, position, 0),
				HasSeismicRail = Parent.RailType == HD16MASystem.RailTypeEnum.Seismic,
				Type = Trolley.TrolleyType.Adder,
				Color = Parent.Color,
				Width = Width,
				MechanicalSafetyBrake = MechanicalSafetyBrake,
				Position = position
			};
		}

		public Trolley GetAdderBrakeTrolley(double position)
		{
			return new Trolley
			{
				Location = new Point(0, position, 0),
				HasSeismicRail = Parent.RailType == HD16MASystem.RailTypeEnum.Seismic,
				Type = Trolley.TrolleyType.AdderBrake,
				Color = Parent.Color,
				Width = Width,
				MechanicalSafetyBrake = MechanicalSafetyBrake,
				Position = position
			};
		}

		IEnumerable<Trolley> GetTrolleys()
		{
			if (MechanicalSafetyBrake == true)
			{
				// With the brake on, the layout depends on the section count. A count of zero
				// matches no case and yields no trolleys.
				switch (Sections.Count)
				{
					// A single section gets only a starter and a braked ender. The ender is the
					// dual kind when DualAccess is set.
					case 1:
						{
							yield return GetStarterTrolley();

							if (DualAccess)
							{
								yield return GetEnderBrakeTrolleyDualSection();
							}
							else
							{
								yield return GetEnderBrakeTrolley();
							}
						}
						break;

					// Two sections: the one inner trolley is braked and the ender is standard.
					case 2:
						{
							yield return GetStarterTrolley();

							var position = Sections.Take(1).Sum();

							foreach (var section in Sections.Skip(1))
							{
								yield return GetAdderBrakeTrolley(position);
								position += section;
							}

							yield return GetEnderStandardTrolley();
						}
						break;

					// Three or more sections: the first inner trolley is always braked. Later
					// inner trolleys are standard until the feet counted since the last brake
					// reach 8; the next one is then braked and the count resets. Six 48-inch
					// sections give brakes at 48 and 192, standard trolleys at 96, 144 and 240,
					// and the ender at 288.
					case var _ when Sections.Count >= 3:
						{
							var sectionTotal = Sections.Sum();
							var sectionCount = Math.Round(sectionTotal / 12.0, MidpointRounding.AwayFromZero);
							var position = Sections.First();
							var trolleycount8inch = 0;

							yield return GetStarterTrolley();
							yield return GetAdderBrakeTrolley(position);
							position += Sections[1];

							foreach (var section in Sections.Skip(2).ToList())
							{
								// Whole feet of the section that starts at this trolley. They are
								// not counted when this trolley is the braked one.
								var feet = (int)Math.Round(section / 12.0);

								if (trolleycount8inch >= 8)
								{
									yield return GetAdderBrakeTrolley(position);
									trolleycount8inch = 0;
								}
								else
								{
									yield return GetAdderStandardTrolley(position);
									trolleycount8inch += feet;
								}

								position += section;
							}

							yield return GetEnderStandardTrolley();
						}
						break;
				}
			}
			else
			{
				// Without the brake every inner trolley is a standard adder. With no sections
				// there is still a starter and an ender, both at Y 0.
				var rows = Parent.Rows;

				yield return GetStarterTrolley();
				var position = Sections.Take(1).Sum();

				foreach (var section in Sections.Skip(1))
				{
					yield return GetAdderStandardTrolley(position);
					position += section;
				}

				yield return GetEnderStandardTrolley();
			}
		}

		/// <summary>
		/// Each later section gets two members. One is at X 0 from the section's start. The other
		/// is at X Width, from the section's far end, turned by Orientation (0, 0, 180). The first
		/// section's pair comes last, typed FrontLeft and FrontRight.
		/// </summary>
		IEnumerable<SideMember> GetSideMembers()
		{
			var length = Sections.Take(1).Sum();
			var position = length;
			var positionZ = 0.6820000000000004;

			foreach (var section in Sections.Skip(1))
			{
				yield return new SideMember
				{
					Location = new Point(0, position, positionZ),
					Color = Parent.Color,
					Type = SideMember.SideMemberType.Other,
					Length = section,
					DualAccess = DualAccess,
					MechanicalSafetyBrake = MechanicalSafetyBrake
				};

				yield return new SideMember
				{
					Location = new Point(Width, position + section, positionZ),
					Orientation = new Orientation(0, 0, 180),
					Color = Parent.Color,
					Type = SideMember.SideMemberType.Other,
					Length = section,
					DualAccess = DualAccess,
					MechanicalSafetyBrake = MechanicalSafetyBrake
				};

				position += section;
			}

			yield return new SideMember
			{
				Location = new Point(0, 0, positionZ),
				Color = Parent.Color,
				Type = SideMember.SideMemberType.FrontLeft,
				Length = length,
				DualAccess = DualAccess,
				MechanicalSafetyBrake = MechanicalSafetyBrake
			};

			yield return new SideMember
			{
				Location = new Point(Width, length, positionZ),
				Orientation = new Orientation(0, 0, 180),
				Color = Parent.Color,
				Type = SideMember.SideMemberType.FrontRight,
				Length = length,
				DualAccess = DualAccess,
				MechanicalSafetyBrake = MechanicalSafetyBrake
			};
		}

		/// <summary>
		/// Gives one shaft per section, at X Width - 5 and Z 2, starting where its section starts
		/// and as long as it.
		/// </summary>
		IEnumerable<Shaft> GetShafts()
		{
			if (MechanicalSafetyBrake == true)
			{
				var position = 0.0;

				switch (Sections.Count)
				{
					case 1:
						{
							yield return new Shaft
							{
								Location = new Point(Width - 5, position, 2),
								Color = Parent.Color,
								Length = Sections.First(),
								MechanicalSafetyBrake = true
							};
						}
						break;
					// Two sections: the shaft before the braked inner trolley is braked and the
					// second shaft is not.
					case 2:
						{
							yield return new Shaft
							{
								Location = new Point(Width - 5, position, 2),
								Color = Parent.Color,
								Length = Sections.First(),
								MechanicalSafetyBrake = true
							};

							position += Sections.First();

							yield return new Shaft
							{
								Location = new Point(Width - 5, position, 2),
								Color = Parent.Color,
								Length = Sections[1],
								MechanicalSafetyBrake = false
							};
						}
						break;

					// After the starter is dropped, the trolleys line up one to one with Sections.
					// Each shaft takes its brake flag from the trolley at the far end of its
					// section, so the last shaft, which ends at the standard ender, is never
					// braked.
					default:
						{
							var trolleys = GetTrolleys().ToList();

							trolleys.RemoveAt(0);

							var i = 0;
							var shafts = new List<Shaft>();

							foreach (var trolley in trolleys)
							{
								if (trolley.Type == Trolley.TrolleyType.Ender)
								{
									shafts.Add(new Shaft
									{
										Location = new Point(Width - 5, position, 2),
										Color = Parent.Color,
										Length = Sections[i],
										MechanicalSafetyBrake = false
									});
								}
								else if (trolley.Type == Trolley.TrolleyType.AdderBrake)
								{
									shafts.Add(new Shaft
									{
										Location = new Point(Width - 5, position, 2),
										Color = Parent.Color,
										Length = Sections[i],
										MechanicalSafetyBrake = true
									});
								}
								else if (trolley.Type == Trolley.TrolleyType.Adder)
								{
									shafts.Add(new Shaft
									{
										Location = new Point(Width - 5, position, 2),
										Color = Parent.Color,
										Length = Sections[i],
										MechanicalSafetyBrake = false
									});
								}

								position += Sections[i];
								i++;
							}

							foreach (var shaft in shafts)
							{
								yield return shaft;
							}
						}
						break;
				}
			}
			else
			{
				var position = 0.0;

				foreach (var section in Sections)
				{
					yield return new Shaft
					{
						Location = new Point(Width - 5, position, 2),
						Color = Parent.Color,
						Length = section,
						MechanicalSafetyBrake = false
					};

					position += section;
				}
			}
		}

		/// <summary>
		/// Chooses plates by matching Racking against the Id values of the Madix Wide Span and
		/// Other Shelving classes. Any other value, including null or the Konstant Id, yields no
		/// plates.
		/// </summary>
		IEnumerable<Product> GetPlates()
		{
			switch (Racking)
			{
				case "MadixWideSpan":
					return GetPlatesMadix();
				case "HD16MAOtherShelving":
					return GetPlatesOther();

				default:
					return new Product[0];
			}
		}

		/// <summary>
		/// Gives two plates per trolley: Left and Right for starters and enders, and two Double
		/// plates for adders. A Center plate is added per trolley when BackToBack. None of these
		/// plates get a Location.
		/// </summary>
		private IEnumerable<Product> GetPlatesMadix()
		{
			foreach (var trolley in GetTrolleys())
			{
				switch (trolley.Type)
				{
					case Trolley.TrolleyType.Starter:
					case Trolley.TrolleyType.Ender:
						{
							yield return new MadixPlate
							{
								Type = MadixPlate.TypeEnum.Left,
								Color = Parent.Color
							};
							yield return new MadixPlate
							{
								Type = MadixPlate.TypeEnum.Right,
								Color = Parent.Color
							};
						}
						break;

					case Trolley.TrolleyType.EnderBrake:
					case Trolley.TrolleyType.EnderBrakeDual:
						{
							yield return new MadixPlate
							{
								Type = MadixPlate.TypeEnum.Left,
								Color = Parent.Color
							};
							yield return new MadixPlate
							{
								Type = MadixPlate.TypeEnum.Right,
								Color = Parent.Color
							};
						}
						break;

					case Trolley.TrolleyType.Adder:
						{
							yield return new MadixPlate
							{
								Type = MadixPlate.TypeEnum.Double,
								Color = Parent.Color
							};
							yield return new MadixPlate
							{
								Type = MadixPlate.TypeEnum.Double,
								Color = Parent.Color
							};
						}
						break;

					case Trolley.TrolleyType.AdderBrake:
						{
							yield return new MadixPlate
							{
								Type = MadixPlate.TypeEnum.Double,
								Color = Parent.Color
							};
							yield return new MadixPlate
							{
								Type = MadixPlate.TypeEnum.Double,
								Color = Parent.Color
							};
						}
						break;
				}

				if (BackToBack)
				{
					yield return new MadixPlate
					{
						Type = MadixPlate.TypeEnum.Center,
						Color = Parent.Color
					};
				}
			}
		}

		/// <summary>
		/// Three plates for every trolley, whatever its type.
		/// </summary>
		private IEnumerable<Product> GetPlatesOther()
		{
			foreach (var trolley in GetTrolleys())
			{
				yield return new OtherPlate
				{
					Color = Parent.Color
				};
				yield return new OtherPlate
				{
					Color = Parent.Color
				};
				yield return new OtherPlate
				{
					Color = Parent.Color
				};
			}
		}

		/// <summary>
		/// The front column is centred at X Width / 2, 3.125 before Y 0. Its crank sits 3.5625
		/// further out (-6.6875) at height 39.25. DualAccess mirrors a guard, column and crank at
		/// the far end, measured from Parent.Sections.
		/// </summary>
		IEnumerable<Product> GetColumnProducts()
		{
			yield return new Column
			{
				Location = new Point(Width / 2, -3.125, 0),
				Color = Parent.Color
			};

			yield return new ColumnGuard
			{
				Color = Parent.Color
			};

			yield return new SafeCrank
			{
				Location = new Point(Width / 2, -6.6875, 39.25),
				Color = Parent.HandleColor
			};

			if (DualAccess == true)
			{
				yield return new SafeCrank
				{
					Location = new Point(Width / 2, Parent.Sections.Sum() + 3.125 + 3.5625, 39.25),
					Color = Parent.HandleColor,
					Orientation = new Orientation(0, 0, 180)
				};

				yield return new ColumnGuard
				{
					Location = new Point(Width / 2, Parent.Sections.Sum(), 0),
					Color = Parent.Color,
					Orientation = new Orientation(0, 0, 180)
				};

				yield return new Column
				{
					Location = new Point(Width / 2, Parent.Sections.Sum() + 3.125, 0),
					Color = Parent.Color,
					Orientation = new Orientation(0, 0, 180),
					DualAccess = DualAccess
				};
			}
		}

		/// <summary>
		/// Each block is (Width - 12.5) / 2 wide, leaving a 12.5 gap centred on X Width / 2. With
		/// Width 48 the left block spans 0 to 17.75 and the right spans 30.25 to 48. Both end in Y
		/// at -3.125, the front column's Y.
		/// </summary>
		private IEnumerable<Product> GetBumpers()
		{
			yield return new BumperLeft
			{
				Location = new Point((Width - 12.5) / 2, -3.375 + 0.25, 0),
				Color = Parent.Color,
				Width = ((Width - 12.5) / 2),
			};
			yield return new BumperSupportLeft
			{
				Color = Parent.Color,
				MechanicalSafetyBrake = MechanicalSafetyBrake
			};
			yield return new BumperRight
			{
				Location = new Point((Width / 2) + 6.25, -3.375 + 0.25, 0),
				Color = Parent.Color,
				Width = ((Width - 12.5) / 2)
			};
			yield return new BumperSupportRight
			{
				Color = Parent.Color,
				MechanicalSafetyBrake = MechanicalSafetyBrake
			};

			// Far-end blocks sit at the sections total + 6.5. After their -3.375 shift they begin
			// at the far column's Y.
			if (DualAccess == true)
			{
				yield return new BumperLeft
				{
					Location = new Point((Width - 12.5) / 2, Parent.Sections.Sum() + 3.375 + 3.125, 0),
					Color = Parent.Color,
					Width = ((Width - 12.5) / 2),
				};
				yield return new BumperSupportLeft
				{
					Color = Parent.Color,
					MechanicalSafetyBrake = MechanicalSafetyBrake
				};
				yield return new BumperRight
				{
					Location = new Point((Width / 2) + 6.25, Parent.Sections.Sum() + 3.375 + 3.125, 0),
					Color = Parent.Color,
					Width = ((Width - 12.5) / 2)
				};
				yield return new BumperSupportRight
				{
					Color = Parent.Color,
					MechanicalSafetyBrake = MechanicalSafetyBrake
				};
			}
		}

		/// <summary>
		/// Each plate is 12 high and a quarter inch narrower than RackingDepth, so 24 gives 23.75.
		/// BackToBack adds a second plate and holder.
		/// </summary>
		private IEnumerable<Product> GetCardHolders()
		{
			yield return new CardHolderPlate
			{
				Height = 12,
				Width = RackingDepth - (1.0 / 4.0),
				Color = Parent.Color,
				DualAccess = DualAccess
			};

			yield return new CardHolder()
			{
				DualAccess = DualAccess
			};

			if (BackToBack == true)
			{
				yield return new CardHolderPlate
				{
					Height = 12,
					Width = RackingDepth - (1.0 / 4.0),
					Color = Parent.Color,
					DualAccess = DualAccess
				};

				yield return new CardHolder()
				{
					DualAccess = DualAccess
				};
			}
		}

		public override void Calculate(BOM quote)
		{
			foreach (var child in Children)
			{
				child.Calculate(quote);
			}
		}

		/// <summary>
		/// BumperOffset shifts the children past the left bumper margin. Save and Restore keep that
		/// shift and Place out of later rendering.
		/// </summary>
		public override void Render(IDrawer3D drawer)
		{
			drawer.Save();
			Place(drawer);
			drawer.Translate(BumperOffset, 0, 0);

			foreach (var child in Children)
			{
				child.Render(drawer);
			}
			drawer.Restore();
		}

		/// <summary>
		/// Sections are drawn in the shifted frame so they line up with the children. Dimensions
		/// and selection are drawn after Restore, outside this carriage's placement.
		/// </summary>
		public override void Draw(IDrawer drawer)
		{
			drawer.Save();
			PlaceLayout(drawer);
			drawer.Translate(BumperOffset, 0);

			foreach (var child in Children)
			{
				child.Draw(drawer);
			}

			DrawSections(drawer);
			drawer.Restore();

			DrawDimensions(drawer);
			DrawLayoutSelection(drawer);
		}

		void DrawLayoutSelection(IDrawer drawer)
		{
			// This runs after Restore, so BumperOffset is added to Location by hand. The rectangle
			// covers Width and the sections total, not FullWidth.
			var rect = new System.Drawing.RectangleF((float)(Location.X + BumperOffset), (float)Location.Y, (float)Width, (float)Sections.Sum());
			DrawSelection?.Invoke(drawer, rect);
		}

		void DrawSections(IDrawer drawer)
		{
			// Drawers that are not IGraphics2D skip the section boxes, since TextHeight needs that
			// interface.
			if (!(drawer is Foundation.Canvas.IGraphics2D g))
				return;

			drawer.SetBackColor(global::MoDraw.Color.White);
			g.TextHeight = 5;
			var section = 0.0;

			foreach (var sectionLength in Sections)
			{
				// Each section is filled white and labelled with its formatted length and c/c, at
				// X 8 and 6 past the section's start.
				var title = UnitSystem.Measure.Format(sectionLength) + "\nc/c";
				drawer.DrawFillRectangle(0, section, Width, sectionLength);
				drawer.DrawString(title, 8, section + 6);
				section += sectionLength;
			}
		}
	}
}
