/*
 * Specialises the carriage for a StationaryDalmeto, which supplies the shared section list, width
 * and tandem defaults (through SetSafeRAK), and the racking drawn, rendered and quoted on the
 * carriage. Configure lays out sections and trolleys, then optionally builds a back-to-back
 * TandemCarriage beside it. Draw reconfigures on every call before drawing the racking layout,
 * sections and selection. The dimension methods draw only for the first MobileCarriage in
 * StationaryDalmeto.Rows, so the dimensions appear once per system.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.SafeRAK;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace Tortatia.Products.Dalmeto.Stationary
{
	/// <summary>
	/// Carriage bound to a StationaryDalmeto, which supplies sections, racking settings and the
	/// racking drawn on it. Members reading StationaryDalmeto need the constructor taking it or a
	/// call to SetSafeRAK first.
	/// </summary>
	public class MobileCarriage : Carriage
	{
		protected StationaryDalmeto StationaryDalmeto;
		/// <summary>
		/// This is rebuilt by ConfigureTandem on every Configure and is null when Tandem2 is off;
		/// Calculate and Render skip it through the null-conditional calls.
		/// </summary>
		protected TandemCarriage TandemCarriage;

		/// <summary>
		/// The value is read through StationaryDalmeto on each access, so it is never stored on the
		/// carriage itself.
		/// </summary>
		public bool DualAccess { get => StationaryDalmeto.DualAccess; }
		[Obsolete( "This property is obsolete; use property FlueSpacer2 instead" )]
		public double FlueSpacer { get; set; }
		public Property< double > FlueSpacer2 { get; set; }
		public bool Master { get; set; }
		public bool Last { get; set; }
		[Obsolete( "This property is obsolete; use property Tandem2 instead" )]
		public bool Tandem { get; set; }
		public Property< bool > Tandem2 { get; set; }
		[Obsolete( "This property is obsolete; use property TandemWidth2 instead" )]
		public double TandemWidth { get; set; }
		public Property< double > TandemWidth2 { get; set; }
		/// <summary>
		/// The wire anchors are excluded from Newtonsoft JSON serialization.
		/// </summary>
		[JsonIgnore]
		public Vector2 WireAnchorLeft { get; set; }
		[JsonIgnore]
		public Vector2 WireAnchorRight { get; set; }

		/// <summary>
		/// The base constructor has already created CarriageWidth2; the remaining properties are
		/// created here so that SetSafeRAK's SetDefault calls have targets. The width of 15 is only
		/// a starting value until Configure sets it.
		/// </summary>
		public MobileCarriage( )
		{
			Rectangle.Width = 15;
			Tandem2 = new( );
			FlueSpacer2 = new( );
			TandemWidth2 = new( );
		}

		public MobileCarriage( StationaryDalmeto stationaryDalmeto )
		{
			StationaryDalmeto = stationaryDalmeto;
			Rectangle.Width = 15;
			Tandem2 = new( );
			FlueSpacer2 = new( );
			TandemWidth2 = new( );
		}

		#region Calculating

		/// <summary>
		/// Base Calculate is not called, so only the tandem carriage and the racking are quoted
		/// here.
		/// </summary>
		public override void Calculate( Quote quote )
		{
			TandemCarriage?.Calculate( quote );
			CalculateRacking( quote );
		}

		#endregion

		#region Configuring

		/// <summary>
		/// ConfigureTandem runs last because it adds to the width left by the earlier steps and
		/// copies the configured section settings.
		/// </summary>
		public override void Configure( )
		{
			Description = "Carriage";
			ConfigureRectangle( );
			ConfigureSections( );
			ConfigureTrolleys( );
			ConfigureTandem( );
		}

		public double DimD( )
		{
			return CarriageWidth2 / 2;
		}

		/// <summary>
		/// For example, width 42, flue 6 and tandem width 42 give 21 + 6 + 42 = 69 with Tandem2 on,
		/// and 21 with it off.
		/// </summary>
		public double DimE( )
		{
			return Tandem2 ? CarriageWidth2 / 2 + FlueSpacer2 + TandemWidth2 : CarriageWidth2 / 2;
		}

		#endregion

		#region Drawing

		/// <summary>
		/// The racking layout is drawn in a frame shifted to the carriage's origin. Sections are
		/// drawn afterwards in the outer frame because each already holds its own Rectangle.Y.
		/// </summary>
		public override void Draw( IDrawer drawer )
		{
			Configure( );
			drawer.Save( );
			drawer.Translate( Rectangle.X, Rectangle.Y );
			StationaryDalmeto.GetConfiguredDalmeto( ).DrawLayout( drawer );
			drawer.Restore( );
			DrawSections( drawer );
			DrawSelection( drawer );
		}

		/// <summary>
		/// Nothing is drawn when StationaryDalmeto has no sections. The strip is CARRIAGE_OFFSET
		/// deep and spans the first section's length.
		/// </summary>
		public override void DrawSide( IDrawer drawer )
		{
			Section section = StationaryDalmeto.Sections.FirstOrDefault( );
			if ( section == null )
				return;
			drawer.Save( );
			drawer.DrawRectangle( 0, 0.78125, section.Length, -0.78125 );
			StationaryDalmeto.GetConfiguredDalmeto( ).DrawSide( drawer );
			drawer.Restore( );
		}

		/// <summary>
		/// Beams are evenly spaced. RackingHeight 96 with 4 pallets gives a spacing of 24 and beams
		/// at y 0, 24, 48 and 72. The zero check prevents dividing by zero.
		/// </summary>
		private void DrawSideShelfBeams( IDrawer drawer )
		{
			if ( StationaryDalmeto.PalletsPerBay == 0 )
				return;
			double beamSpacing = StationaryDalmeto.RackingHeight / StationaryDalmeto.PalletsPerBay;
			double y = 0;
			for ( int i = 0; i < StationaryDalmeto.PalletsPerBay; ++i )
			{
				drawer.DrawRectangle( StationaryDalmeto.WizardInfo.UprightWidth, y, StationaryDalmeto.Sections.FirstOrDefault( ).Length - ( StationaryDalmeto.WizardInfo.UprightWidth * 2.0 ), StationaryDalmeto.WizardInfo.BeamHeight );
				y += beamSpacing;
			}
		}

		public override void DrawFront( IDrawer drawer )
		{
			drawer.Save( );
			drawer.Save( );
			drawer.Save( );
			DalmetoRacking dalmeto = StationaryDalmeto.GetConfiguredDalmeto( );
			dalmeto.DrawFront( drawer );
			drawer.Restore( );
			// A second racking front for the back-to-back carriage is drawn shifted right by
			// CarriageWidth2 + FlueSpacer2.
			if ( Tandem2.Value )
			{
				drawer.Translate( CarriageWidth2, 0 );
				drawer.Translate( FlueSpacer2, 0 );
				drawer.Save( );
				dalmeto.DrawFront( drawer );
				drawer.Restore( );
			}
			drawer.Restore( );
			drawer.Save( );
			drawer.Translate( 0, CARRIAGE_OFFSET );
			drawer.Translate( CarriageWidth2, 0 );
			// Spacers are drawn at the carriage's right edge, raised by CARRIAGE_OFFSET, only for
			// tandem layouts.
			if ( Tandem2.Value )
			{
				drawer.Save( );
				dalmeto.DrawFrontSpacers( drawer );
				drawer.Restore( );
				drawer.Translate( FlueSpacer2, 0 );
				drawer.Translate( TandemWidth2, 0 );
			}
			drawer.Scale( -1, 1 );
			drawer.Restore( );
			drawer.Translate( CarriageWidth2 / 2, 0 );
			drawer.Restore( );
		}

		/// <summary>
		/// With supplier Others, a system-height dimension is added at offset -36. The flue
		/// dimension is drawn only for a positive flue spacer.
		/// </summary>
		public void DrawFrontElevationDalmetoDimensions( IDrawer drawer )
		{
			if ( StationaryDalmeto.Rows.OfType< MobileCarriage >( ).FirstOrDefault( ) != this )
				return;
			double bottomOfSubFrame = 0;
			double systemHeight = bottomOfSubFrame + RackingHeight;
			switch ( StationaryDalmeto.WizardInfo.Dalmeto.RackingSupplier )
			{
				case RackingSupplierEnum.Others:
					drawer.DrawDimensionVertical( "SystemHeight", 0, 0, systemHeight, -36 );
					break;
				case RackingSupplierEnum.Tortatia:
					bottomOfSubFrame = 0;
					break;
			}
			drawer.DrawDimensionVertical( "ShelvingHeight", 0, bottomOfSubFrame, RackingHeight, -18 );
			drawer.DrawDimensionHorizontal( "CarriageWidth", 0, 0, CarriageWidth2, -6 );
			if ( FlueSpacer2 > 0 )
				drawer.DrawDimensionHorizontal( "FlueSpacer", CarriageWidth2, 0, FlueSpacer2, -12 );
		}

		#endregion

		#region Editing

		/// <summary>
		/// The width and flue choices come from StationaryDalmeto, so this needs that object set
		/// first. The result is whatever form.Open returns.
		/// </summary>
		public override bool Edit( )
		{
			UIForm form = new UIForm( );
			form.SetTitle( "Carriage Properties" );
			form.AddCustomComboBox( CarriageWidth2, "Default", "Carriage Width", StationaryDalmeto.GetChoicesCarriageWidth( ) );
			form.AddCustomCheckBox( Tandem2, "Default", "Back-to-Back" );
			form.AddCustomComboBox( FlueSpacer2, "Default", "Flue Spacer", StationaryDalmeto.GetChoicesFlueSpacer( ) );
			form.AddCustomComboBox( TandemWidth2, "Default", "Tandem Carriage Width", StationaryDalmeto.GetChoicesCarriageWidth( ) );
			return form.Open( );
		}

		#endregion

		#region Rendering

		public double GetLeftDistance( )
		{
			return CarriageWidth2 / 2;
		}

		/// <summary>
		/// Sections, the tandem carriage and the shelving all render in one frame shifted 3 along
		/// x; the tandem's own Rectangle.X places it beside this carriage.
		/// </summary>
		public override void Render( IDrawer3D drawer )
		{
			drawer.Save( );
			drawer.Translate( 3, 0, 0 );
			RenderSections( drawer );
			TandemCarriage?.Render( drawer );
			RenderShelving( drawer );
			drawer.Restore( );
		}

		#endregion

		/// <summary>
		/// Sections becomes the same list object as StationaryDalmeto.Sections, so configuring this
		/// carriage writes into the shared sections. Both widths default to the racking depth.
		/// </summary>
		public void SetSafeRAK( StationaryDalmeto stationaryDalmeto )
		{
			StationaryDalmeto = stationaryDalmeto;
			Sections = stationaryDalmeto.Sections;
			CarriageWidth2.SetDefault( stationaryDalmeto.WizardInfo.RackingDepth );
			Tandem2.SetDefault( stationaryDalmeto.WizardInfo.Tandem );
			FlueSpacer2.SetDefault( stationaryDalmeto.WizardInfo.FlueSpacer );
			TandemWidth2.SetDefault( stationaryDalmeto.WizardInfo.RackingDepth );
		}

		#region Drawing

		/// <summary>
		/// The front column is 20 wide and centred, so width 42 puts it at x 11. With dual access,
		/// a 12-wide column is drawn mirrored at the far end.
		/// </summary>
		protected void DrawColumns( IDrawer drawer )
		{
			drawer.Save( );
			DrawColumn( drawer, 20f );
			if ( DualAccess )
			{
				drawer.Translate( CarriageWidth2, GetLength( ) );
				drawer.Rotate( 180 );
				DrawColumn( drawer, 12f );
			}
			drawer.Restore( );
		}

		protected void DrawColumn( IDrawer drawer, float width )
		{
			drawer.SetColor( Color.Black );
			drawer.SetBackColor( Color.White );
			drawer.DrawFillRectangle( ( CarriageWidth2 - width ) / 2, -6.5, width, 6.5 );
		}

		/// <summary>
		/// Dual access takes two of the first width-coded part; otherwise one of each of two
		/// width-coded parts is added. Fixed carriages return before the last group is added.
		/// </summary>
		protected override void CalculateBumpers( Quote quote )
		{
			CalculateBumpersCorners( quote );
			quote.Paint( "", ( ) =>
			{
				if ( DualAccess )
					quote.AddProduct( 2, "SR32.121.{0:00.000}", CarriageWidth2.Value );
				else
				{
					quote.AddProduct( 1, "SR32.121.{0:00.000}", CarriageWidth2.Value );
					quote.AddProduct( 1, "SR32.444.{0:00.000}", CarriageWidth2.Value );
				}
			} );
			if ( Fixed )
				return;
			quote.Paint( "", ( ) =>
			{
				quote.AddProduct( 1, "SR32.120.001" );
				quote.AddProduct( 1, "SR32.438.001" );
			} );
		}

		/// <summary>
		/// One pair of 3-wide bumpers is drawn at the two side edges for each trolley, vertically
		/// centred on the trolley's Y.
		/// </summary>
		protected void DrawSideBumpers( IDrawer drawer )
		{
			drawer.Save( );
			drawer.SetBackColor( Color.Black );
			foreach ( Trolley trolley in Trolleys )
			{
				drawer.FillRectangle( 0, trolley.Rectangle.Y - 2.75 / 2, 3, 2.75 );
				drawer.FillRectangle( Rectangle.Width - 3, trolley.Rectangle.Y - 2.75 / 2, 3, 2.75 );
			}
			drawer.Restore( );
		}

		#endregion

		#region Rendering

		/// <summary>
		/// The column starts on top of the 6.3-tall bumper and is 40 tall. The 8-wide green block
		/// sits at height 30, 0.5 in front of it.
		/// </summary>
		protected virtual void RenderFrontColumn( IDrawer3D drawer, float width )
		{
			drawer.Save( );
			drawer.SetColor( Color.Black );
			drawer.Translate( 0, 0, 6.3f );
			drawer.DrawCube( ( CarriageWidth2 - width ) / 2, -6.5, 0, width, 5, 40 );
			drawer.SetColor( Color.Green );
			drawer.DrawCube( ( CarriageWidth2 - 8 ) / 2, -7, 30, 8, 0.5, 5 );
			drawer.Restore( );
		}

		/// <summary>
		/// By default the back column renders the same as the front; subclasses can override it.
		/// </summary>
		protected virtual void RenderBackColumn( IDrawer3D drawer, float width )
		{
			RenderFrontColumn( drawer, width );
		}

		protected void RenderColumns( IDrawer3D drawer )
		{
			drawer.Save( );
			RenderFrontColumn( drawer, 20f );
			if ( DualAccess )
			{
				drawer.Translate( CarriageWidth2, GetLength( ), 0 );
				drawer.Rotate( 180, 0, 0, 1 );
				RenderBackColumn( drawer, 12f );
			}
			drawer.Restore( );
		}

		protected void RenderShelving( IDrawer3D drawer )
		{
			drawer.Save( );
			StationaryDalmeto.GetConfiguredDalmeto( )
				.Render( drawer );
			drawer.Restore( );
		}

		#endregion

		#region Calculating

		/// <summary>
		/// Width 42, length 144 and 3 trolleys give 120 + 84 + 144 + (36 + 1) = 385. Each wire code
		/// then receives 385 / 12 as its argument.
		/// </summary>
		protected virtual void CalculateDualAccessWires( Quote quote )
		{
			if ( !DualAccess )
				return;
			double length = 120 + ( 2 * CarriageWidth2 ) + GetLength( ) + ( 12 * Trolleys.Count + 1 );
			quote.Save( );
			quote.SetCategory( "Electrical / Wires" );
			quote.AddProduct( 1, "SR32.EW.CBL125.{0:000}", length / 12 );
			quote.AddProduct( 1, "SR32.EW.CBL2A.{0:000}", length / 12 );
			quote.Restore( );
		}

		/// <summary>
		/// Racking parts are quoted only when the supplier is Tortatia; other suppliers add nothing.
		/// </summary>
		private void CalculateRacking( Quote quote )
		{
			quote.Save( );
			quote.SetCategory( "Racking" );
			switch ( StationaryDalmeto.WizardInfo.Dalmeto.RackingSupplier )
			{
				case RackingSupplierEnum.Others:
					break;
				case RackingSupplierEnum.Tortatia:
					StationaryDalmeto.GetConfiguredDalmeto( )
						.Calculate( quote );
					break;
			}
			quote.Restore( );
		}

		#endregion

		private void ConfigureRectangle( )
		{
			Rectangle.Width = 3 + CarriageWidth2 + 3;
		}

		/// <summary>
		/// Because the tandem's Configure writes Width, Y and settings into each section, it
		/// receives MoDrawApp.Clone(Sections) rather than this carriage's list. Setting its X to
		/// CarriageWidth2 places it beside this carriage.
		/// </summary>
		private void ConfigureTandem( )
		{
			if ( Tandem2 )
			{
				Rectangle.Width += FlueSpacer2 + TandemWidth2;
				TandemCarriage tandemCarriage = new TandemCarriage
				{
					RackingHeight = RackingHeight,
					PalletsPerBay = PalletsPerBay,
					Sections = MoDrawApp.Clone( Sections ),
				};
				tandemCarriage.CarriageWidth2.SetDefault( TandemWidth2 );
				tandemCarriage.RackingHeight = RackingHeight;
				tandemCarriage.PalletsPerBay = PalletsPerBay;
				tandemCarriage.FlueSpacer = FlueSpacer2;
				tandemCarriage.Rectangle.X = CarriageWidth2;
				tandemCarriage.Configure( );
				TandemCarriage = tandemCarriage;
			}
			else
				TandemCarriage = null;
		}

		/// <summary>
		/// Full height comes from the ceiling height at offset -54. The flue dimension is drawn
		/// only for a positive spacer.
		/// </summary>
		public void DrawFrontDimensions( IDrawer drawer )
		{
			if ( StationaryDalmeto.Rows.OfType< MobileCarriage >( ).FirstOrDefault( ) != this )
				return;
			double bottomOfSubFrame = 0;
			double systemHeight = bottomOfSubFrame + RackingHeight;
			drawer.DrawDimensionVertical( "FullHeight", 0, 0, StationaryDalmeto.CeilingHeight, -54 );
			drawer.DrawDimensionVertical( "SystemHeight", 0, 0, systemHeight, -36 );
			drawer.DrawDimensionHorizontal( "CarriageWidth", 0, 0, CarriageWidth2, -24 );
			if ( FlueSpacer2 > 0 )
				drawer.DrawDimensionHorizontal( "FlueSpacer", CarriageWidth2, 0, FlueSpacer2, -36 );
		}

		/// <summary>
		/// Unlike DrawFrontDimensions, the flue dimension also requires Tandem2.
		/// </summary>
		public void DrawFrontElevationDimensions( IDrawer drawer )
		{
			if ( StationaryDalmeto.Rows.OfType< MobileCarriage >( ).FirstOrDefault( ) != this )
				return;
			double bottomOfSubFrame = 0;
			double systemHeight = bottomOfSubFrame + RackingHeight;
			drawer.DrawDimensionVertical( "SystemHeight", 0, 0, systemHeight, -36 );
			drawer.DrawDimensionHorizontal( "CarriageWidth", 0, 0, CarriageWidth2, -24 );
			if ( Tandem2.Value && FlueSpacer2 > 0 )
				drawer.DrawDimensionHorizontal( "FlueSpacer", CarriageWidth2, 0, FlueSpacer2, -36 );
		}

		/// <summary>
		/// One bumper pair is drawn at each section start and one more after the loop, so N
		/// sections give N+1 pairs, stepping by section.Length.
		/// </summary>
		private void RenderSideBumpers( IDrawer3D drawer )
		{
			drawer.Save( );
			drawer.SetColor( Color.Black );
			foreach ( Section section in Sections )
			{
				drawer.DrawCube( 0, -2.75 / 2, 2, 3, 2.75, 2 );
				drawer.DrawCube( Rectangle.Width - 3, -2.75 / 2, 2, 3, 2.75, 2 );
				drawer.Translate( 0, section.Length, 0 );
			}
			drawer.DrawCube( 0, -2.75 / 2, 2, 3, 2.75, 2 );
			drawer.DrawCube( Rectangle.Width - 3, -2.75 / 2, 2, 3, 2.75, 2 );
			drawer.Restore( );
		}
	}
}
