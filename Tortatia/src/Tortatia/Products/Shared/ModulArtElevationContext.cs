/*
 * Elevation context for a ModulArt system. It keeps the system and a name, and uses the name as
 * both display name and identifier. Drawing goes through an elevation drawer built for the system.
 * It always reports single-faced, and selecting it makes it the system's current elevation
 * context.
 */
using Tortatia.MoSystems.ModulArt;

using Foundation.Canvas;

using DrawingNET;

namespace Tortatia.Products.Shared
{
	public class ModulArtElevationContext : ElevationContext
	{
		private readonly ModulArtSystem m_System;

		public ModulArtElevationContext(ModulArtSystem system, string name)
		{
			m_System = system;
			Name = name;
		}

		public override Drawing CreateISODrawing()
		{
			// Returns an empty drawing; no ISO content is built here.
			return new Drawing();
		}

		public override void DrawElevation(IGraphics2D G)
		{
			ModulArtElevationDrawer.Create(m_System).Draw(G);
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
			// Two contexts created with the same name share an identifier.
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

		public override void Select()
		{
			m_System.GetElevationUtility().SetElevationContext(this);
		}
	}
}
