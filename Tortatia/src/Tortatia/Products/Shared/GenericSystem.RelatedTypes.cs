/*
 * Builds and edits the row layout of a storage system and defines the drawer shelves used inside
 * it. GenericSystemControl.Accept fills a new system's row manager from the counts held in
 * GenericSystemProperty, interleaves the rows with aisles through AutoArrange, and then lets the
 * base accept run before the system initializes its details. GenericSystemProperty binds editable
 * properties to the system's option objects and keeps Column forced on while the shelving is
 * "GreenRak". GenericSystemRows wraps the system's row collection with filtered queries, selection
 * handling and passes over every carriage. The drawer shelf classes each fix a drawer height, add
 * their bill of materials entries and draw themselves in 2D and 3D.
 */
using static Foundation.Canvas.Graphics2DExtensions;
using Foundation.Drawing3D;
using Tortatia.MoDesigner;
using Tortatia.MoMoney;
using Tortatia.MoSystems.Galrotor;
using Tortatia.MoSystems.UpFront;
using AlsaRo.Generic;
using ProductsNET;
using Syncfusion.XlsIO;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Utils.Core;
using Utils.Data;

namespace Tortatia.Products.Shared
{
	public class GenericSystemControl : CoreSystemControl
	{
		protected GenericSystemProperty CurrentProperty;

		protected GenericSystemControl(CoreSystem system) : base(system)
		{
		}

		/// <summary>
		/// Rows are rebuilt only for a new system, so accepting an existing one keeps its edited
		/// layout. The clone is cast with "as", so CloneSystem must be a GenericSystem or the IsNew
		/// read fails. InitializeDetails runs after base.Accept, on the clone reference taken at
		/// the top.
		/// </summary>
		public override void Accept()
		{
			var system = CloneSystem as GenericSystem;
			if (system.IsNew)
			{
				// Clearing first means a repeated Accept on a still-new system starts from the
				// counts again instead of adding to the earlier rows.
				system.ManagerRows.Clear();
				// Each group gets one carriage template, and AddRows clones it once per row so
				// rows never share a carriage. The four groups are appended in order, and
				// AutoArrange later regroups them around the aisles.
				system.ManagerRows.AddRows(CurrentProperty.DoubleFaceMobileCount.Value, Carriage.Create(RowTypeEnum.DFM));
				system.ManagerRows.AddRows(CurrentProperty.SingleFaceMobileCount.Value, Carriage.Create(RowTypeEnum.SFM));
				system.ManagerRows.AddRows(CurrentProperty.DoubleFaceFixedCount.Value, Carriage.Create(RowTypeEnum.DFF));
				system.ManagerRows.AddRows(CurrentProperty.SingleFaceFixedCount.Value, Carriage.Create(RowTypeEnum.SFF));

				// Aisles are appended after every carriage row, each with the given width.
				// AutoArrange then spreads them between the blocks.
				system.ManagerRows.AddAisles(CurrentProperty.AisleCount.Value, CurrentProperty.AisleWidth.Value);
				system.ManagerRows.AutoArrange();
			}

			base.Accept();

			system.InitializeDetails();
		}
	}

	/// <summary>
	/// Each field is an editable property made from an option object of the system and a member
	/// name on it. Several fields read through CurrentSystem, which is null if the base's system is
	/// not a GenericSystem.
	/// </summary>
	public class GenericSystemProperty : BaseSystemProperty
	{
		public Property<string> CarriageColor;

		public Property<bool> Column;

		public Property<bool> DualAccess;

		public Property<string> ElectricalColor;

		public RampOptionProperty FrontRampOption;

		public GussetOptionProperty GussetOption;

		public HandleOptionProperty HandleOption;

		public Property<bool> HasOldPanel;

		public Property<bool> OnlyExtraSmallParts;

		public Property<bool> OnlySmallParts;

		public Property<string> PanelColor;

		public Property<string> PanelFinish;

		public RampOptionProperty RearRampOption;

		public Property<string> SystemColor;

		public UpFrontOptionsProperty UpFrontOptions;

		public Property<string> WoodColor;

		public Property<bool> WoodFront;

		public Property<bool> WoodRear;

		public Property<bool> WoodSide;

		public Property<bool> WoodTop;

		public GenericSystem CurrentSystem => base.CurrentSystem as GenericSystem;

		public GenericSystemProperty(GenericSystem system) : base(system)
		{
			// The four color properties share ColorOption and differ only by member name, and they
			// all offer the same ColorChart choices.
			SystemColor = FieldProperty<string>.Create(system.ColorOption, "System");
			SystemColor.SetChoices(ColorChart.ColorChoices);

			CarriageColor = FieldProperty<string>.Create(system.ColorOption, "Carriage");
			CarriageColor.SetChoices(ColorChart.ColorChoices);

			PanelColor = FieldProperty<string>.Create(system.ColorOption, "Panel");
			PanelColor.SetChoices(ColorChart.ColorChoices);

			ElectricalColor = FieldProperty<string>.Create(system.ColorOption, "Electrical");
			ElectricalColor.SetChoices(ColorChart.ColorChoices);

			// The finish list gets a single added choice, "WL", labelled "WL Laminated".
			PanelFinish = FieldProperty<string>.Create(system.WoodPanelOption.Finish, "Value");
			PanelFinish.Add("WL", "WL Laminated");

			HandleOption = new HandleOptionProperty(system, CurrentSystem.HandleOption.Value);

			// construction du mode de bois
			WoodColor = FieldProperty<string>.Create(system.WoodPanelOption.Color, "Value");
			// Adds one choice per wood panel from the chart, keyed by its Name and shown with its
			// image link and description.
			foreach (var item in WoodPanelChart.GetWoodPanels())
			{
				WoodColor.Add(item.Name, new PropertyChoice(item.ImageLink, item.GetDescription()));
			}

			WoodFront = FieldProperty<bool>.Create(system.DefaultOption.WoodPanelFront, "Value");
			WoodRear = FieldProperty<bool>.Create(system.DefaultOption.WoodPanelRear, "Value");
			WoodSide = FieldProperty<bool>.Create(system.DefaultOption.WoodPanelSide, "Value");
			WoodTop = FieldProperty<bool>.Create(system.DefaultOption.WoodPanelTop, "Value");

			// Unlike its neighbours, this property is bound to a member of the system itself
			// rather than to the Value of an option object.
			HasOldPanel = FieldProperty<bool>.Create(CurrentSystem, "HasOldPanel");

			OnlySmallParts = FieldProperty<bool>.Create(CurrentSystem.GeneralOption.OnlySmallParts, "Value");
			OnlyExtraSmallParts = FieldProperty<bool>.Create(CurrentSystem.GeneralOption.OnlyExtraSmallParts, "Value");
			DualAccess = FieldProperty<bool>.Create(CurrentSystem.GeneralOption, "DualAccess");
			Column = FieldProperty<bool>.Create(CurrentSystem.Column, "Value");

			UpFrontOptions = new UpFrontOptionsProperty(CurrentSystem.UpFrontOptions.Value);
			GussetOption = new GussetOptionProperty(CurrentSystem.GeneralOption.GussetOption.Value);

			FrontRampOption = new RampOptionProperty(CurrentSystem, CurrentSystem.GeneralOption.RampOption);
			RearRampOption = new RampOptionProperty(CurrentSystem, CurrentSystem.GeneralOption.RearRampOption);

			// UpdateColumn is called once right after subscribing, so Column already matches the
			// current Shelving value before any change event fires.
			Shelving.Changed += ShelvingOnChanged;
			UpdateColumn();
		}

		private void ShelvingOnChanged(Property<string> property)
		{
			UpdateColumn();
		}

		/// <summary>
		/// With "GreenRak" shelving, Column is forced true and locked. For any other value it is
		/// only unlocked, so a Column forced true stays true until the user changes it.
		/// </summary>
		private void UpdateColumn()
		{
			if (Shelving.Value == "GreenRak")
			{
				Column.Enable = false;
				Column.Value = true;
				return;
			}

			Column.Enable = true;
		}
	}

	/// <summary>
	/// Wraps a row collection in left-to-right order, where aisles are rows that report IsAisle.
	/// Queries scan it in that order, so the "first" match is always the leftmost.
	/// </summary>
	public class GenericSystemRows
	{
		/// <summary>
		/// Null when the parameterless constructor is used. AutoArrange uses that form only as a
		/// scratch holder, filled through Copy and emptied by popping.
		/// </summary>
		private readonly GenericSystem _system;
		public GenericCollection<Row> Rows;
		public GenericSystemRows()
		{
			Rows = new GenericCollection<Row>();
		}
		public GenericSystemRows(GenericSystem system, GenericCollection<Row> refRows)
		{
			_system = system;
			Rows = refRows;
		}

		/// <summary>
		/// The loop runs from 1 to count, so a zero or negative count adds no aisles. Each aisle is
		/// a new Row with the given width and ShowWoodFloor off.
		/// </summary>
		public void AddAisles(int count, float width)
		{
			for (var i = 1; i <= count; i++)
			{
				AddRow(new Row { Width = width, ShowWoodFloor = false });
			}
		}

		/// <summary>
		/// A null row is ignored. That lets AutoArrange pass PopFirst results straight in when a
		/// filter has no row left. Every added row is parented to _system.
		/// </summary>
		public void AddRow(Row row)
		{
			if (row == null) return;
			row.SetParent(_system);
			Rows.Add(row);
		}

		/// <summary>
		/// Clones the template for every row, so each row owns its own carriage.
		/// </summary>
		public void AddRows(int count, Carriage carriage)
		{
			for (var i = 1; i <= count; i++)
			{
				AddRow(Row.CreateFromCarriage(carriage.Clone()));
			}
		}

		/// <summary>
		/// Moves every row into a scratch list, then rebuilds this list as blocks of one fixed row,
		/// then rowPerBlock mobile rows, then one aisle. Example: 7 mobile, 2 fixed and 2 aisles
		/// give rowCount 2 and rowPerBlock 3 (integer division). The result is fixed, 3 mobile,
		/// aisle, fixed, 3 mobile, aisle, and the seventh mobile row is appended last by the ALL
		/// pass. Every leftover row keeps its earlier relative order.
		/// </summary>
		public void AutoArrange()
		{
			var tmpRows = new GenericSystemRows();
			tmpRows.Copy(this);
			Clear();

			// Math.Max keeps the divisor at least 1, so a layout with no aisles puts every mobile
			// row into a single block instead of dividing by zero.
			var rowCount = Math.Max(1, tmpRows.GetRows(RowFilterEnum.AISLE).Count);
			var rowPerBlock = tmpRows.GetRows(RowFilterEnum.MOBILE).Count / rowCount;

			for (var i = 1; i <= rowCount; i++)
			{
				AddRow(tmpRows.PopFirst(RowFilterEnum.FIXE));
				AddRows(tmpRows.PopFirsts(RowFilterEnum.MOBILE, rowPerBlock));
				AddRow(tmpRows.PopFirst(RowFilterEnum.AISLE));
			}

			AddRows(tmpRows.GetRows(RowFilterEnum.ALL));
		}

		public void Clear()
		{
			Rows.Clear();
		}

		public void ClearSelection()
		{
			foreach (var row in Rows)
			{
				row.ClearSelection();
			}
		}
		/// <summary>
		/// Height dimensions are first turned off on every carriage and then turned on only for the
		/// leftmost carriage row and for carriages with a custom length. Without the reset, flags
		/// from an earlier configuration would remain.
		/// </summary>
		public virtual void Config()
		{
			ShowSectionDimensions(false);
			GetCarriageRowLeft()?.ShowSectionDimensions(true);
			foreach (var carriage in GetCarrierCarriages())
			{
				if (carriage.CarriageLength.Custom)
					carriage.ShowSectionDimensions(true);
			}
		}
		/// <summary>
		/// The CARRIAGE filter matches every row that is not an aisle, so this returns the leftmost
		/// carriage row.
		/// </summary>
		public Row GetCarriageRowLeft()
		{
			return GetRows(RowFilterEnum.CARRIAGE).First;
		}
		/// <summary>
		/// Walks a reversed clone of the rows, so the first non-aisle row found is the rightmost.
		/// It returns null when the list is empty or every row is an aisle.
		/// </summary>
		public Row GetCarriageRowRight()
		{
			foreach (var row in Rows.RevertedClone())
			{
				if (row.IsAisle == false)
					return row;
			}

			return null;
		}
		/// <summary>
		/// Returns the first carriage, in row order, whose front panel handle exists. Otherwise it
		/// falls back to the first carriage of the leftmost carriage row, or null when there is no
		/// carriage row.
		/// </summary>
		public Carriage GetCarriageWithHandle()
		{
			foreach (var row in Rows)
			{
				foreach (var carriage in row.Carriages)
				{
					if (carriage.FrontPanel.Handle.Exists)
						return carriage;
				}
			}

			if (GetCarriageRowLeft() == null)
				return null;
			return GetCarriageRowLeft().Carriages.First;
		}
		/// <summary>
		/// Flattens every carriage of every row into one list, in row order then carriage order. No
		/// carriage is filtered out.
		/// </summary>
		public IEnumerable<Carriage> GetCarrierCarriages()
		{
			var carriages = new GenericCollection<Carriage>();
			foreach (var row in Rows)
			{
				foreach (var carriage in row.Carriages)
				{
					carriages.Add(carriage);
				}
			}

			return carriages;
		}
		public Row GetFirstAisle()
		{
			foreach (var row in Rows)
			{
				if (row.IsAisle)
				{
					return row;
				}
			}

			return null;
		}
		public Row GetRow(int index)
		{
			return Rows.GetSafe(index);
		}
		/// <summary>
		/// Aisles match only AISLE and ALL. Every other row is classified by its first carriage
		/// alone. Example: a row whose first carriage has IsDoubleFace and IsMobile true matches
		/// ALL, DF, DFM, MOBILE and CARRIAGE.
		/// </summary>
		public GenericCollection<Row> GetRows(RowFilterEnum filter)
		{
			var foundRows = new GenericCollection<Row>();
			foreach (var row in Rows)
			{
				if (row.IsAisle)
				{
					if (filter == RowFilterEnum.AISLE || filter == RowFilterEnum.ALL)
						foundRows.Add(row);
				}
				else
				{
					var carriage = row.Carriages.First;
					switch (filter)
					{
						case RowFilterEnum.ALL:
							foundRows.Add(row);
							break;
						case RowFilterEnum.DF:
							if (carriage.IsDoubleFace)
								foundRows.Add(row);
							break;
						case RowFilterEnum.SFF:
							if (!carriage.IsDoubleFace &&
								!row.Carriages.First.IsMobile)
								foundRows.Add(row);
							break;
						case RowFilterEnum.SFM:
							if (!carriage.IsDoubleFace &&
								carriage.IsMobile)
								foundRows.Add(row);
							break;
						case RowFilterEnum.DFF:
							if (carriage.IsDoubleFace &&
								!carriage.IsMobile)
								foundRows.Add(row);
							break;
						case RowFilterEnum.DFM:
							if (carriage.IsDoubleFace &&
								carriage.IsMobile)
								foundRows.Add(row);
							break;
						case RowFilterEnum.SF:
							if (!carriage.IsDoubleFace)
								foundRows.Add(row);
							break;
						case RowFilterEnum.MOBILE:
							if (carriage.IsMobile)
								foundRows.Add(row);
							break;
						case RowFilterEnum.FIXE:
							if (!carriage.IsMobile)
								foundRows.Add(row);
							break;
						case RowFilterEnum.CARRIAGE:
							foundRows.Add(row);
							break;
					}
				}
			}

			return foundRows;
		}
		/// <summary>
		/// Keeps only rows that are both selected and aisles.
		/// </summary>
		public GenericCollection<Row> GetSelectedAisleRows()
		{
			var rows = new GenericCollection<Row>();
			foreach (var row in Rows)
			{
				if (row.IsSelected && row.IsAisle)
					rows.Add(row);
			}

			return rows;
		}
		/// <summary>
		/// Returns the first selected carriage in row order, or null when none is selected.
		/// </summary>
		public Carriage GetSelectedCarriage()
		{
			foreach (var row in Rows)
			{
				foreach (var carriage in row.Carriages)
				{
					if (carriage.IsSelected)
						return carriage;
				}
			}

			return null;
		}
		public GenericCollection<Carriage> GetSelectedCarriages()
		{
			var foundCarriages = new GenericCollection<Carriage>();
			foreach (var row in Rows)
			{
				foreach (var carriage in row.Carriages)
				{
					if (carriage.IsSelected)
						foundCarriages.Add(carriage);
				}
			}

			return foundCarriages;
		}
		public Row GetSelectedRow()
		{
			foreach (var row in Rows)
			{
				if (row.IsSelected)
					return row;
			}

			return null;
		}
		/// <summary>
		/// This selects rows through HasCarriageSelected rather than the row's own IsSelected flag,
		/// which is what GetSelectedRow reads.
		/// </summary>
		public IEnumerable<Row> GetSelectedRows()
		{
			var rows = new List<Row>();
			foreach (var row in Rows)
			{
				if (row.HasCarriageSelected())
					rows.Add(row);
			}

			return rows;
		}
		/// <summary>
		/// Hit-tests the point against every section and returns the first one that contains it.
		/// The selection flags are left unchanged.
		/// </summary>
		public Section GetSelectedSection(float x, float y)
		{
			foreach (var row in Rows)
			{
				foreach (var carriage in row.Carriages)
				{
					foreach (var section in carriage.Sections)
					{
						if (section.Contains(x, y))
						{
							return section;
						}
					}
				}
			}

			return null;
		}
		/// <summary>
		/// After a carriage's ordinary selected sections, its up-front section is added through
		/// GetSection when it both exists and is selected.
		/// </summary>
		public GenericCollection<Section> GetSelectedSections()
		{
			var sections = new GenericCollection<Section>();

			foreach (var row in Rows)
			{
				foreach (var carriage in row.Carriages)
				{
					foreach (var section in carriage.Sections)
					{
						if (section.IsSelected)
							sections.Add(section);
					}
					if (carriage.FrontPanel.UpFrontSection.Exists && carriage.FrontPanel.UpFrontSection.IsSelected)
					{
						sections.Add(carriage.FrontPanel.UpFrontSection.GetSection());
					}
				}
			}

			return sections;
		}
		public IEnumerable<Shelf> GetShelfs()
		{
			return _system.Shelving().GetAvailableShelfs();
		}

		/// <summary>
		/// Carriages whose NoShelvingOption exists get no extra front or back. All others take the
		/// same shelving value for both sides.
		/// </summary>
		public void InitializeCarriagesExtraFrontBack()
		{
			foreach (var row in Rows)
			{
				foreach (var carriage in row.Carriages)
				{
					if (carriage.NoShelvingOption.Value.Exists)
					{
						carriage.ExtraFront = 0f;
						carriage.ExtraBack = 0f;
					}
					else
					{
						carriage.ExtraFront = carriage.Shelving().GetExtraFrontBack();
						carriage.ExtraBack = carriage.Shelving().GetExtraFrontBack();
					}
				}
			}
		}
		/// <summary>
		/// Every row receives the point, and each Row.SelectObject decides its own selection.
		/// </summary>
		public void SelectObject(float x, float y)
		{
			foreach (var row in Rows)
			{
				row.SelectObject(x, y);
			}
		}
		/// <summary>
		/// Selection is a grid with the row index (aisles included) as X and the section index
		/// within its carriage as Y. Every row and carriage is deselected first, then reselected if
		/// any of its sections falls inside. Example: first at row 1, section 3 and last at row 3,
		/// section 0 give the rectangle (1, 0, 3, 4), which selects sections 0 to 3 of every
		/// carriage in rows 1 to 3. When either section is null, nothing changes.
		/// </summary>
		public void SelectRangeSections(Section first, Section last)
		{
			if (first != null && last != null)
			{
				var r = GetRangeRectangle(first, last);
				foreach (var row in Rows)
				{
					row.IsSelected = false;
					foreach (var carriage in row.Carriages)
					{
						carriage.IsSelected = false;
						foreach (var section in carriage.Sections)
						{
							if (r.Contains(Rows.IndexOf(row), carriage.Sections.IndexOf(section)))
							{
								row.IsSelected = true;
								carriage.IsSelected = true;
								section.IsSelected = true;
							}
							else
							{
								section.IsSelected = false;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Moves the selected row one place left in the collection. ShiftRight moves it one place
		/// right.
		/// </summary>
		public virtual void ShiftLeft()
		{
			Rows.Shift(GetSelectedRow(), -1);
		}
		public virtual void ShiftRight()
		{
			Rows.Shift(GetSelectedRow(), 1);
		}
		/// <summary>
		/// Toggles the width dimension annotation of every row, aisles included.
		/// </summary>
		public void ShowHideCarriageDim(bool isActive)
		{
			foreach (var row in Rows)
			{
				AnnotationsCommand.GetRowAnnotation(row).DimWidth.IsActive = isActive;
			}
		}

		public void Validate()
		{
			foreach (var row in Rows)
			{
				foreach (var carriage in row.Carriages)
				{
					carriage.Validate();
				}
			}
		}
		protected void ShowSectionDimensions(bool hasHeightDim)
		{
			foreach (var row in Rows)
			{
				foreach (var carriage in row.Carriages)
				{
					carriage.ShowSectionDimensions(hasHeightDim);
				}
			}
		}
		/// <summary>
		/// Appends through AddRow, so each row is re-parented to this system and nulls are skipped.
		/// </summary>
		private void AddRows(IEnumerable<Row> appendedRows)
		{
			foreach (var row in appendedRows)
			{
				AddRow(row);
			}
		}
		/// <summary>
		/// Adds the same row objects directly, bypassing AddRow, so parents are left as they were.
		/// </summary>
		private void Copy(GenericSystemRows systemRows)
		{
			foreach (var row in systemRows.Rows)
			{
				Rows.Add(row);
			}
		}
		/// <summary>
		/// Removing the popped row from this list makes the next call return the next match.
		/// </summary>
		private Row PopFirst(RowFilterEnum filter)
		{
			var row = GetRows(filter).First;
			Rows.Remove(row);
			return row;
		}
		/// <summary>
		/// Returns up to count rows. It returns fewer when the filter runs out, because missing
		/// rows are skipped.
		/// </summary>
		private IEnumerable<Row> PopFirsts(RowFilterEnum filter, int count)
		{
			var appendRows = new GenericCollection<Row>();
			for (var i = 1; i <= count; i++)
			{
				var row = PopFirst(filter);
				if (row != null)
				{
					appendRows.Add(row);
				}
			}

			return appendRows;
		}
		/// <summary>
		/// Takes the minimum and maximum (row index, section index) over the two given sections.
		/// The +1 makes the size inclusive, so the same row and section give a 1×1 rectangle.
		/// </summary>
		private Rectangle GetRangeRectangle(Section first, Section last)
		{
			var topLeft = new Point(int.MaxValue, int.MaxValue);
			var bottomRight = new Point(int.MinValue, int.MinValue);
			foreach (var row in Rows)
			{
				foreach (var carriage in row.Carriages)
				{
					foreach (var section in carriage.Sections)
					{
						if (section == first || section == last)
						{
							topLeft.X = Math.Min(topLeft.X, Rows.IndexOf(row));
							topLeft.Y = Math.Min(topLeft.Y, carriage.Sections.IndexOf(section));
							bottomRight.X = Math.Max(bottomRight.X, Rows.IndexOf(row));
							bottomRight.Y = Math.Max(bottomRight.Y, carriage.Sections.IndexOf(section));
						}
					}
				}
			}

			return new Rectangle(topLeft.X, topLeft.Y, bottomRight.X - topLeft.X + 1, bottomRight.Y - topLeft.Y + 1);
		}
	}

	/// <summary>
	/// Sets a drawer height of 10. Both front views draw an outlined, unfilled rectangle, depth
	/// wide and Thickness tall, offset 0.25 below the given y.
	/// </summary>
	public abstract class GenericTM10DrawerShelf : GenericTMDrawerShelf
	{
		public GenericTM10DrawerShelf()
		{
			PrivateHeight = 10;
		}

		public override void DrawFrontFullDepth(Foundation.Canvas.IGraphics2D drawer, float x, float y, float depth)
		{
			drawer.DrawRectangle(x, y + 0.25f, depth, Thickness, Color.Black, Color.Transparent);
		}

		protected override void DrawFrontStandard(Foundation.Canvas.IGraphics2D drawer, float x, float y, float depth)
		{
			drawer.DrawRectangle(x, y + 0.25f, depth, Thickness, Color.Black, Color.Transparent);
		}
	}

	/// <summary>
	/// Same drawing as the other TM drawers, with a PrivateHeight of 12.
	/// </summary>
	public abstract class GenericTM12DrawerShelf : GenericTMDrawerShelf
	{
		public GenericTM12DrawerShelf()
		{
			PrivateHeight = 12;
		}

		public override void DrawFrontFullDepth(Foundation.Canvas.IGraphics2D drawer, float x, float y, float depth)
		{
			drawer.DrawRectangle(x, y + 0.25f, depth, Thickness, Color.Black, Color.Transparent);
		}

		protected override void DrawFrontStandard(Foundation.Canvas.IGraphics2D drawer, float x, float y, float depth)
		{
			drawer.DrawRectangle(x, y + 0.25f, depth, Thickness, Color.Black, Color.Transparent);
		}
	}

	/// <summary>
	/// Same drawing as the other TM drawers, with a PrivateHeight of 3. Its constructor is
	/// protected, unlike the others.
	/// </summary>
	public abstract class GenericTM3DrawerShelf : GenericTMDrawerShelf
	{
		protected GenericTM3DrawerShelf()
		{
			PrivateHeight = 3;
		}

		public override void DrawFrontFullDepth(Foundation.Canvas.IGraphics2D drawer, float x, float y, float depth)
		{
			drawer.DrawRectangle(x, y + 0.25f, depth, Thickness, Color.Black, Color.Transparent);
		}

		protected override void DrawFrontStandard(Foundation.Canvas.IGraphics2D drawer, float x, float y, float depth)
		{
			drawer.DrawRectangle(x, y + 0.25f, depth, Thickness, Color.Black, Color.Transparent);
		}
	}

	/// <summary>
	/// Sets the same PrivateHeight, 4, as GenericTM4DrawerShelf, and draws the same way.
	/// </summary>
	public abstract class GenericTM44DrawerShelf : GenericTMDrawerShelf
	{
		public GenericTM44DrawerShelf()
		{
			PrivateHeight = 4;
		}

		public override void DrawFrontFullDepth(Foundation.Canvas.IGraphics2D G, float X, float Y, float Depth)
		{
			G.DrawRectangle(X, Y + 0.25f, Depth, Thickness, Color.Black, Color.Transparent);
		}

		protected override void DrawFrontStandard(Foundation.Canvas.IGraphics2D G, float X, float Y, float Depth)
		{
			G.DrawRectangle(X, Y + 0.25f, Depth, Thickness, Color.Black, Color.Transparent);
		}
	}

	/// <summary>
	/// Same drawing as the other TM drawers, with a PrivateHeight of 4.
	/// </summary>
	public abstract class GenericTM4DrawerShelf : GenericTMDrawerShelf
	{
		public GenericTM4DrawerShelf()
		{
			PrivateHeight = 4;
		}

		public override void DrawFrontFullDepth(Foundation.Canvas.IGraphics2D G, float X, float Y, float Depth)
		{
			G.DrawRectangle(X, Y + 0.25f, Depth, Thickness, Color.Black, Color.Transparent);
		}

		protected override void DrawFrontStandard(Foundation.Canvas.IGraphics2D G, float X, float Y, float Depth)
		{
			G.DrawRectangle(X, Y + 0.25f, Depth, Thickness, Color.Black, Color.Transparent);
		}
	}

	/// <summary>
	/// Same drawing as the other TM drawers, with a PrivateHeight of 6.
	/// </summary>
	public abstract class GenericTM6DrawerShelf : GenericTMDrawerShelf
	{
		public GenericTM6DrawerShelf()
		{
			PrivateHeight = 6;
		}

		public override void DrawFrontFullDepth(Foundation.Canvas.IGraphics2D G, float X, float Y, float Depth)
		{
			G.DrawRectangle(X, Y + 0.25f, Depth, Thickness, Color.Black, Color.Transparent);
		}

		protected override void DrawFrontStandard(Foundation.Canvas.IGraphics2D G, float X, float Y, float Depth)
		{
			G.DrawRectangle(X, Y + 0.25f, Depth, Thickness, Color.Black, Color.Transparent);
		}
	}

	/// <summary>
	/// Same drawing as the other TM drawers, with a PrivateHeight of 8.
	/// </summary>
	public abstract class GenericTM8DrawerShelf : GenericTMDrawerShelf
	{
		public GenericTM8DrawerShelf()
		{
			PrivateHeight = 8;
		}

		public override void DrawFrontFullDepth(Foundation.Canvas.IGraphics2D drawer, float x, float y, float depth)
		{
			drawer.DrawRectangle(x, y + 0.25f, depth, Thickness, Color.Black, Color.Transparent);
		}

		protected override void DrawFrontStandard(Foundation.Canvas.IGraphics2D drawer, float x, float y, float depth)
		{
			drawer.DrawRectangle(x, y + 0.25f, depth, Thickness, Color.Black, Color.Transparent);
		}
	}

	/// <summary>
	/// Shared pricing and 3D rendering for the TM drawers. Each drawer adds one product, coded from
	/// PrivateProductCode with the shelf's width and depth.
	/// </summary>
	public abstract class GenericTMDrawerShelf : GenericDrawerShelf
	{
		public override void Calculate(BOM BOM, Section section)
		{
			BOM.AddProduct(1, ProductCode(), GetInstallationCode(section), System.GetShelvingColor(), Material.MaterialEnum.Normal);
		}

		/// <summary>
		/// Adds nothing unless HasDividers is set. The divider code is built from the drawer height
		/// (PrivateThickness rounded up) and the shelf depth. For example, a thickness of 5.5 gives
		/// a height of 6.
		/// </summary>
		public override void CalculateDividers(BOM BOM, Shelf shelf, float depth, float height, string install, string color)
		{
			if (HasDividers == false)
				return;

			var code = BOM.Format("QS.TMDIV.{0:8TH}.{1:8TH}.01", GetDrawerHeight(), shelf.Depth);
			BOM.AddProduct(1, code, install, color, Material.MaterialEnum.Normal);
		}

		/// <summary>
		/// A fixed list of offered depths, the same for every TM drawer.
		/// </summary>
		public override IEnumerable<float> GetAvailableDepths()
		{
			return new[]
			{
				15f,
				16f,
				18f,
				24f,
				30f
			};
		}

		/// <summary>
		/// Offers exactly one option, keyed by the drawer height. A height of 6 gives the key "6"
		/// with the label 6" QS.TMDIV.
		/// </summary>
		public override Dictionary<string, string> GetDividerOptions()
		{
			var height = GetDrawerHeight();
			return new Dictionary<string, string>
			{
				{
					$"{height}", $"{height}\" QS.TMDIV"
				}
			};
		}

		public override bool HasDividerOption()
		{
			return true;
		}

		/// <summary>
		/// Draws the box, then the handle, then the dividers, which are skipped when HasDividers is
		/// off.
		/// </summary>
		public override void Render(IDrawer3D G3D)
		{
			RenderBox(G3D);
			RenderHandle(G3D);
			RenderDividers(G3D);
		}

		protected override string ProductCode()
		{
			return BOM.Format(PrivateProductCode, Shelf.Width, Shelf.Depth);
		}

		/// <summary>
		/// Divider positions are computed over the section height less 1.25 for the DividerOption
		/// count. Each frame is then placed 0.625 above its computed position and 0.25 along x.
		/// </summary>
		protected void RenderDividers(IDrawer3D G3D)
		{
			if (HasDividers == false)
				return;

			var frame = new QSDIV();
			frame.SetSize(-1f, Shelf.Depth - 0.5f, PrivateThickness);
			var positions = GetDividersPositions(Shelf.GetSection().Height - 1.25f, Shelf.DividerOption.Count);

			foreach (var position in positions)
			{
				frame.Render(G3D, 0.25f, 0.625f + position, 0);
			}
		}

		private float GetDrawerHeight()
		{
			return MathService.Ceiling(PrivateThickness);
		}
	}

	/// <summary>
	/// Drawer built as a sliding frame sized to the shelf's width, depth and thickness. It requests
	/// a base shelf through NeedBaseShelf.
	/// </summary>
	public abstract class GenericTPDrawerShelf : GenericDrawerShelf
	{
		public override IProduct2 CreateProduct()
		{
			var product = new SlidingFrame();
			product.SetSize(Shelf.Width, Shelf.Depth, Shelf.Thickness);
			return product;
		}

		/// <summary>
		/// The front view is a light gray band 2.75 tall, starting 7.25 below the given y.
		/// </summary>
		public override void DrawFrontFullDepth(Foundation.Canvas.IGraphics2D G, float X, float Y, float Depth)
		{
			G.DrawRectangle(X, Y + 7.25f, Depth, 2.75, Color.Black, Color.LightGray);
		}

		/// <summary>
		/// Insets the band by 0.635 + 0.187 on each side. That is why the width loses 1.27 + 0.374,
		/// which is twice the inset, keeping the band centred. The band spans y + 7 to y + 9.75,
		/// and the line is drawn at y + 9.625 across the same span.
		/// </summary>
		public override void DrawSide(Foundation.Canvas.IGraphics2D G, float X, float Y, float Width, float Depth)
		{
			G.DrawRectangle(X + 0.635f + 0.187f, Y + 7, Width - 1.27f - 0.374f, 2.75, Color.Black, Color.LightGray);
			G.DrawLine(X + 0.635f + 0.187f, Y + 10 - 0.375f, X + 0.635f + 0.187f + Width - 1.27f - 0.374f, Y + 10 - 0.375f);
		}

		/// <summary>
		/// The comment anchor sits 5 across and 1.2 above the vertical middle. A thickness of 10
		/// gives (5, 3.8).
		/// </summary>
		public override PointF GetCommentPoint()
		{
			return new PointF(5f, Thickness / 2f - 1.2f);
		}

		public override bool NeedBaseShelf()
		{
			return true;
		}

		public override void Render(IDrawer3D G3D)
		{
			RenderSlidingFrame(G3D, true);
		}

		protected override void DrawFrontStandard(Foundation.Canvas.IGraphics2D G, float X, float Y, float Depth)
		{
			G.DrawRectangle(X, Y + 7.25f, Depth, 2.75, Color.Black, Color.LightGray);
		}
	}
}
