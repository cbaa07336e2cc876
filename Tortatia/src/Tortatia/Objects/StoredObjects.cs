/*
 * Static catalogue of the stored-object presets a shelf can hold, looked up by Name, plus the
 * centred layout shared by the tire and empty objects. Show3D is a global switch that the tire and
 * box Render methods check before drawing anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Utils.Core;

namespace Tortatia.Objects
{
	public class StoredObjects
	{
		public static bool Show3D = true;

		public static IStoredObject Empty = new EmptyStoredObject
		{
			Name = "",
			Description = "None"
		};

		public static IStoredObject StandardTire = new TireStoredObject
		{
			Name = "StandardTire",
			Description = "Standard Tire (up to 27\")",
			OutsideRadius = 13.5f,
			InsideRadius = 9f,
			Width = 8.25f,
			DoubleFaceSpacer = 16f,
			SpaceAroundCarriage = 6.5f
		};

		public static IStoredObject TruckTire = new TireStoredObject
		{
			Name = "TruckTire",
			Description = "Truck Tire (up to 32\")",
			OutsideRadius = 16f,
			InsideRadius = 8f,
			Width = 9.75f,
			DoubleFaceSpacer = 21f,
			SpaceAroundCarriage = 9f,
		};

		public static IStoredObject DefaultTire = new TireStoredObject
		{
			Name = "DefaultTire",
			Description = "Standard Tire (up to 32\")",
			OutsideRadius = 16f,
			InsideRadius = 9f,
			Width = 11f,
			DoubleFaceSpacer = 16f,
			SpaceAroundCarriage = 8f
		};

		public static IStoredObject Boxes = new BoxesStoredObject
		{
			Name = "Boxe",
			Description = "Archive Boxes"
		};

		public static IStoredObject[] Objects = new[] {
			Empty,
			DefaultTire,
			StandardTire,
			TruckTire,
			Boxes
		};

		public static IStoredObject GetStoredObject(string name)
		{
			// Returns the first preset whose Name matches exactly, or null when none does. An
			// empty name selects Empty.
			return (from storedObject in Objects where storedObject.Name == name select storedObject).FirstOrDefault();
		}

		public static IEnumerable<PointF> GetPositionsDefault(IStoredObject storedObject, float shelfWidth,
			float shelfDepth)
		{
			if (storedObject.Width == 0)
				return Array.Empty<PointF>();
			// Each object gets an equal slot of shelfWidth / count and is centred in it. For
			// example, StandardTire (8.25 wide, 27 deep) on a 36 by 36 shelf gives count 4 and
			// space 9, so x starts at 0.375 with a step of 9, and y = -((27 - 36) / 2) = 4.5.
			var count = MathService.FloorInt(shelfWidth / storedObject.Width);
			var space = shelfWidth / count;
			return GenericService.GetFloatsCount(
				(space - storedObject.Width) / 2,
				space,
				count).Select(x => new PointF(x, -((storedObject.Depth - shelfDepth) / 2)));
		}
	}
}
