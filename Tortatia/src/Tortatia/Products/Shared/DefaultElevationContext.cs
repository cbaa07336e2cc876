/*
 * Provides a single named elevation view over a whole system. Drawing is delegated to the system
 * with this context passed along, the name doubles as the UUID, and it never reports a double
 * face.
 */
using DrawingNET;
using Foundation.Canvas;

namespace Tortatia.Products.Shared
{
	public class DefaultElevationContext:ElevationContext
	{
		private readonly CoreSystem m_System;
		public DefaultElevationContext(CoreSystem system,string name) {
			m_System = system;
			Name = name;
		}

		public override Drawing CreateISODrawing()
		{
			return new Drawing();
		}

		public override void DrawElevation(IGraphics2D G)
		{
			m_System.DrawElevation(G,this);
		}

		public override string GetName()
		{
			return Name;
		}

		public override CoreSystem GetSystem()
		{
			return m_System;
		}

		public override string GetUUID()
		{
			return Name;
		}

		public override bool HasDoubleFace()
		{
			return false;
		}

		public override bool IsDoubleFace()
		{
			return false;
		}

		/// <summary>
		/// Selecting does nothing.
		/// </summary>
		public override void Select()
		{
		}
	}
}
