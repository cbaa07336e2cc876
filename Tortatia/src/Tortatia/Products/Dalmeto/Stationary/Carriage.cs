/*
 * Models a carriage as sections laid end to end along Y, with one trolley at each section
 * boundary. Configure must run before drawing or quoting. ConfigureSections stacks the sections
 * and grows Rectangle.Height. ConfigureTrolleys then rebuilds the trolley list from the same
 * section lengths. The base Draw, Render and Calculate do little or nothing, and subclasses
 * combine the protected helpers.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.SafeRAK;
using System;
using System.Collections.Generic;

namespace Tortatia.Products.Dalmeto.Stationary
{
	public class Carriage : Row
	{
		public const float CARRIAGE_OFFSET = 0.78125f;
		public const float CARRIAGE_HEIGHT = 7.1875f;

		/// <summary>
		/// The lists and width property are created here, so Configure, the drawing loops and
		/// SetDefault calls on CarriageWidth2 never meet a null collection or property.
		/// </summary>
		public Carriage( )
		{
			Description = "Carriage";
			Sections = new( );
			Trolleys = new( );
			CarriageWidth2 = new( );
		}

		[Obsolete( "This property is obsolete; use property CarriageWidth2 instead" )]
		public double CarriageWidth { get; set; }
		public List< Section > Sections { get; set; }
		public List< Trolley > Trolleys { get; set; }
		public Property< double > CarriageWidth2 { get; set; }
		public bool Seismic { get; set; }
		public bool Fixed { get; set; }

		public override void Configure( )
		{
			ConfigureSections( );
			ConfigureTrolleys( );
		}

		/// <summary>
		/// Each section's Y is the running total of the lengths before it. For example, FullLength
		/// 96 then 48 gives Y 0 and 96, and Rectangle.Height ends at 144.
		/// </summary>
		protected void ConfigureSections( )
		{
			Rectangle.Width = CarriageWidth2;
			Rectangle.Height = 0;
			foreach ( Section section in Sections )
			{
				section.RackingHeight = RackingHeight;
				section.PalletsPerBay = PalletsPerBay;
				section.Rectangle.Y = Rectangle.Height;
				section.Width = CarriageWidth2;
				Rectangle.Height += section.FullLength;
			}
		}

		/// <summary>
		/// The list is cleared and rebuilt, so repeated Configure calls never accumulate trolleys.
		/// N sections give N+1 trolleys; lengths 96 and 48 put trolleys at y 0, 96 and 144.
		/// </summary>
		protected virtual void ConfigureTrolleys( )
		{
			double y = 0;
			Trolleys.Clear( );
			Trolleys.Add( Trolley.Create( y, CarriageWidth2 ) );
			foreach ( Section section in Sections )
			{
				y += section.FullLength;
				Trolleys.Add( Trolley.Create( y, CarriageWidth2 ) );
			}
			foreach ( Trolley trolley in Trolleys )
			{
				trolley.Seismic = Seismic;
				trolley.TrolleyType = Trolley.TrolleyTypeEnum.Adder;
			}
			// Starter and Ender are assigned after the loop so they override Adder. With no
			// sections the single trolley is set to Starter and then to Ender.
			Trolleys[ 0 ].TrolleyType = Trolley.TrolleyTypeEnum.Starter;
			Trolleys[ Trolleys.Count - 1 ].TrolleyType = Trolley.TrolleyTypeEnum.Ender;
		}

		#region Drawing

		public override void Draw( IDrawer drawer )
		{
		}

		/// <summary>
		/// The overlay is translucent (alpha 100) and is skipped on printers, so selection never
		/// appears on printed output.
		/// </summary>
		protected void DrawSelection( IDrawer drawer )
		{
			if ( !Selected )
				return;
			if ( drawer.IsPrinter( ) )
				return;
			drawer.SetBackColor( Color.FromArgb( 100, Color.LightGreen ) );
			drawer.FillRectangle( Rectangle.X, Rectangle.Y, Rectangle.Width, Rectangle.Height );
		}

		protected void DrawTrolleys( IDrawer drawer )
		{
			foreach ( Trolley trolley in Trolleys )
				trolley.Draw( drawer );
		}

		protected void DrawSections( IDrawer drawer )
		{
			foreach ( Section section in Sections )
				section.Draw( drawer );
		}

		/// <summary>
		/// The first bumper is drawn at the y=0 end. Translating to the far corner and rotating 180
		/// degrees redraws the same shape mirrored at the opposite end.
		/// </summary>
		protected void DrawFrontRearBumpers( IDrawer drawer )
		{
			drawer.Save( );
			DrawFrontRearBumper( drawer );
			drawer.Translate( CarriageWidth2, Rectangle.Height );
			drawer.Rotate( 180 );
			DrawFrontRearBumper( drawer );
			drawer.Restore( );
		}

		/// <summary>
		/// All parts sit at negative y, outside the carriage rectangle. There are 4.5-wide blocks
		/// at both side edges, a bar reaching 2.5 past each side (width + 5), and 5-wide caps
		/// centred on each side edge.
		/// </summary>
		protected void DrawFrontRearBumper( IDrawer drawer )
		{
			drawer.Save( );
			drawer.SetColor( Color.Black );
			drawer.SetBackColor( Color.White );
			drawer.DrawFillRectangle( 0, -3, 4.5, 3 );
			drawer.DrawFillRectangle( CarriageWidth2 - 4.5, -3, 4.5, 3 );
			drawer.DrawFillRectangle( -2.5, -6.5, CarriageWidth2 + 5, 3.5 );
			drawer.DrawFillRectangle( -2.5, -6.5, 5, 3.5 );
			drawer.DrawFillRectangle( CarriageWidth2 - 2.5, -6.5, 5, 3.5 );
			drawer.Restore( );
		}

		#endregion

		#region Rendering

		public override void Render( IDrawer3D drawer )
		{
		}

		/// <summary>
		/// This mirrors DrawFrontRearBumpers in 3D. It uses GetLength instead of Rectangle.Height
		/// and rotates about the z axis.
		/// </summary>
		protected void RenderFrontBumpers( IDrawer3D drawer )
		{
			drawer.Save( );
			RenderFrontBumper( drawer );
			drawer.Translate( CarriageWidth2, GetLength( ), 0 );
			drawer.Rotate( 180, 0, 0, 1 );
			RenderFrontBumper( drawer );
			drawer.Restore( );
		}

		protected void RenderFrontBumper( IDrawer3D drawer )
		{
			drawer.Save( );
			drawer.SetColor( Color.Black );
			drawer.DrawCube( 4, -6.5, 0, CarriageWidth2 - 8, 6.5, 6.3f );
			drawer.SetColor( Color.Yellow );
			drawer.DrawCube( -2, -6.5, 0, 6, 6.5, 6.3f );
			drawer.DrawCube( CarriageWidth2 - 4, -6.5, 0, 6, 6.5, 6.3f );
			drawer.Restore( );
		}

		protected void RenderSections( IDrawer3D drawer )
		{
			drawer.Save( );
			foreach ( Section section in Sections )
				section.Render( drawer );
			drawer.Restore( );
		}

		protected void RenderTrolleys( IDrawer3D drawer )
		{
			drawer.Save( );
			foreach ( Trolley trolley in Trolleys )
				trolley.Render( drawer );
			drawer.Restore( );
		}

		#endregion

		#region Utility

		public virtual int GetMotorCount( )
		{
			int question = 0;
			foreach ( Trolley trolley in Trolleys )
				if ( trolley.HasMotor )
					question++;
			return question;
		}

		/// <summary>
		/// This is summed live from the sections, so it is correct even before ConfigureSections
		/// has set Rectangle.Height.
		/// </summary>
		public double GetLength( )
		{
			double length = 0.0;
			foreach ( Section section in Sections )
				length += section.FullLength;
			return length;
		}

		public double GetWidth( )
		{
			return Rectangle.Width;
		}

		#endregion

		#region Calculating

		/// <summary>
		/// Only the category is set between Save and Restore; no products are added here.
		/// </summary>
		public override void Calculate( Quote quote )
		{
			quote.Save( );
			quote.SetCategory( "Carriage" );
			quote.Restore( );
		}

		protected void CalculateTrolleys( Quote quote )
		{
			foreach ( Trolley trolley in Trolleys )
				trolley.Calculate( quote );
		}

		protected virtual void CalculateBumpers( Quote quote )
		{ }

		protected void CalculateBumpersCorners( Quote quote )
		{
			quote.Paint( "", ( ) =>
			{
				quote.AddProduct( 2, "SR32.110.003" );
				quote.AddProduct( 2, "SR32.110.002" );
			} );
			quote.Paint( "", ( ) =>
			{
				quote.AddProduct( 2, "SR32.300.001" );
				quote.AddProduct( 2, "SR32.301.001" );
			} );
		}

		/// <summary>
		/// Section i takes the motor flag of trolley i, the trolley at its start. The index is
		/// valid because ConfigureTrolleys builds one more trolley than there are sections.
		/// </summary>
		private void CalculateSections( Quote quote )
		{
			foreach ( Section section in Sections )
			{
				section.HasMotor = Trolleys[ Sections.IndexOf( section ) ].HasMotor;
				section.Calculate( quote );
			}
		}

		#endregion
	}
}
