/*
 * Builds a fixed set of material definitions and appends them to a library, and also supplies an
 * evenly spaced numeric choice list. AppendToLibrary calls each private Create_ method once, in a
 * fixed order, and adds the new MaterialDef each one returns to library.Materials. The factory
 * keeps no state of its own, so every call constructs new objects. Every material sets the same
 * fields: a name, three colours with alpha, shininess, a texture with optional embedded content,
 * texture scales, a repeat distance and a transparency flag. MeasureChoices is separate from the
 * factory: it lazily yields numbers from a minimum to a maximum as Choice entries.
 */
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Products;
using Tortatia.MoDesigner;
using System.Collections.Generic;

namespace Tortatia.Products
{
	/// <summary>
	/// Static and stateless: it has no fields, so these materials exist only once AppendToLibrary
	/// has placed them in a library.
	/// </summary>
	static class MaterialFactory
	{
		/// <summary>
		/// Adds 40 materials to library.Materials, one per line, in the order written here rather
		/// than the order in which the builders are declared. For example, 101.009 is added right
		/// after 101.008 although its builder sits near the end of the class. A null library throws
		/// on the first Add, before anything is added. Each call builds fresh MaterialDef objects,
		/// so calling this twice offers a second set of same-named materials to the collection;
		/// whether those are kept depends on that collection.
		/// </summary>
		public static void AppendToLibrary(Library library)
		{
			library.Materials.Add(Create_100_003());
			library.Materials.Add(Create_100_006());
			library.Materials.Add(Create_101_006());
			library.Materials.Add(Create_101_007());
			library.Materials.Add(Create_101_008());
			library.Materials.Add(Create_101_009());
			library.Materials.Add(Create_101_010());
			library.Materials.Add(Create_102_005());
			library.Materials.Add(Create_102_006());
			library.Materials.Add(Create_103_004());
			library.Materials.Add(Create_104_005());
			library.Materials.Add(Create_104_006());
			library.Materials.Add(Create_104_014());
			library.Materials.Add(Create_104_015());
			library.Materials.Add(Create_104_017());
			library.Materials.Add(Create_104_018());
			library.Materials.Add(Create_105_001());
			library.Materials.Add(Create_115_005());
			library.Materials.Add(Create_115_006());
			library.Materials.Add(Create_118_001());
			library.Materials.Add(Create_204_002());
			library.Materials.Add(Create_401_001());
			library.Materials.Add(Create_404_002());
			library.Materials.Add(Create_998_000());
			library.Materials.Add(Create_999_998());
			library.Materials.Add(Create_999_999());
			library.Materials.Add(Create_GREEN());
			library.Materials.Add(Create_Aluminium());
			library.Materials.Add(Create_Autopot_Pot());
			library.Materials.Add(Create_Dalmeto_Blue());
			library.Materials.Add(Create_Dalmeto_Orange());
			library.Materials.Add(Create_Default());
			library.Materials.Add(Create_Generic_Green());
			library.Materials.Add(Create_Heliospectra_White());
			library.Materials.Add(Create_Mesh());
			library.Materials.Add(Create_YA_ANNIG());
			library.Materials.Add(Create_YB_BLMAP());
			library.Materials.Add(Create_YH_CHRRY());
			library.Materials.Add(Create_YM_MAPLE());
			library.Materials.Add(Create_FOLLOW());
		}
		/// <summary>
		/// The braces after Specular, Ambient, Diffuse and Texture are nested object initializers
		/// without new. They set members on the objects that the MaterialDef constructor already
		/// supplies, so those properties must be non-null after construction or this line throws;
		/// every builder below relies on the same shape. Like most entries here, this one has black
		/// specular and diffuse at alpha 1, a coloured ambient, zero shininess, and a texture named
		/// only "Texture" with no Content and zero scales and repeat distance.
		/// </summary>
		private static MaterialDef Create_100_003()
		{
			return new MaterialDef()
			{
				Name = "100.003",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0.7254901960784313, Green = 0.6784313725490196, Blue = 0.611764705882353 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		/// <summary>
		/// Same layout as 100.003; only the name and the ambient red, green and blue values differ.
		/// </summary>
		private static MaterialDef Create_100_006()
		{
			return new MaterialDef()
			{
				Name = "100.006",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0.9098039215686274, Green = 0.8901960784313725, Blue = 0.807843137254902 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_101_006()
		{
			return new MaterialDef()
			{
				Name = "101.006",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0.9294117647058824, Green = 0.9176470588235294, Blue = 0.8274509803921568 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_101_007()
		{
			return new MaterialDef()
			{
				Name = "101.007",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0.9803921568627451, Green = 0.9725490196078431, Blue = 0.9568627450980393 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		/// <summary>
		/// 101.008, 101.010 and 401.001 carry identical values apart from their names: white
		/// ambient with the untextured defaults.
		/// </summary>
		private static MaterialDef Create_101_008()
		{
			return new MaterialDef()
			{
				Name = "101.008",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 1, Green = 1, Blue = 1 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_101_010()
		{
			return new MaterialDef()
			{
				Name = "101.010",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 1, Green = 1, Blue = 1 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_102_005()
		{
			return new MaterialDef()
			{
				Name = "102.005",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0.09019607843137255, Green = 0.16862745098039217, Blue = 0.27450980392156865 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_102_006()
		{
			return new MaterialDef()
			{
				Name = "102.006",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0, Green = 0.3333333333333333, Blue = 0.5411764705882353 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		/// <summary>
		/// 103.004, 104.017, 204.002, 999.998 and 999.999 are identical except for the name: every
		/// colour channel is zero with alpha 1, and none has texture content.
		/// </summary>
		private static MaterialDef Create_103_004()
		{
			return new MaterialDef()
			{
				Name = "103.004",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_104_005()
		{
			return new MaterialDef()
			{
				Name = "104.005",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0.7254901960784313, Green = 0.7176470588235294, Blue = 0.6549019607843137 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_104_006()
		{
			return new MaterialDef()
			{
				Name = "104.006",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0.8, Green = 0.8117647058823529, Blue = 0.8196078431372549 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		/// <summary>
		/// One of two builders, the other being 404.002, that attach texture content from Resource
		/// together with a 0.1 scale on both axes and a repeat distance of 6. The other builders
		/// that have content all use a repeat distance of 0.
		/// </summary>
		private static MaterialDef Create_104_014()
		{
			return new MaterialDef()
			{
				Name = "104.014",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0.5176470588235295, Green = 0.5137254901960784, Blue = 0.5137254901960784 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "imgonline-com-ua-TextureSeamless-ODa90hmeDmrbmETf", Content = Resource.Texture_104_014 },
				TextureScaleX = 0.1,
				TextureScaleY = 0.1,
				RepeatDistance = 6,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_104_015()
		{
			return new MaterialDef()
			{
				Name = "104.015",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0.17254901960784313, Green = 0.2235294117647059, Blue = 0.23529411764705882 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_104_017()
		{
			return new MaterialDef()
			{
				Name = "104.017",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_115_005()
		{
			return new MaterialDef()
			{
				Name = "115.005",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0.5490196078431373, Green = 0.1568627450980392, Blue = 0.20784313725490197 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_115_006()
		{
			return new MaterialDef()
			{
				Name = "115.006",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0.9019607843137255, Green = 0.16862745098039217, Blue = 0.23137254901960785 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_118_001()
		{
			return new MaterialDef()
			{
				Name = "118.001",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0.37254901960784315, Green = 0.3333333333333333, Blue = 0.3254901960784314 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_204_002()
		{
			return new MaterialDef()
			{
				Name = "204.002",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_401_001()
		{
			return new MaterialDef()
			{
				Name = "401.001",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 1, Green = 1, Blue = 1 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		/// <summary>
		/// Uses the same texture scale and repeat distance as 104.014, but has a white ambient, its
		/// own Resource texture, and a shininess of 1, the highest value in this class.
		/// </summary>
		private static MaterialDef Create_404_002()
		{
			return new MaterialDef()
			{
				Name = "404.002",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 1, Green = 1, Blue = 1 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 1,
				Texture = { Name = "imgonline-com-ua-TextureSeamless-tYdP5WBPWt", Content = Resource.Texture_404_002 },
				TextureScaleX = 0.1,
				TextureScaleY = 0.1,
				RepeatDistance = 6,
				IsTransparent = false,
			};
		}
		/// <summary>
		/// The three ambient channels are equal, giving a neutral grey; all other fields match the
		/// untextured defaults.
		/// </summary>
		private static MaterialDef Create_998_000()
		{
			return new MaterialDef()
			{
				Name = "998.000",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0.7843137254901961, Green = 0.7843137254901961, Blue = 0.7843137254901961 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_999_998()
		{
			return new MaterialDef()
			{
				Name = "999.998",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_999_999()
		{
			return new MaterialDef()
			{
				Name = "999.999",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_GREEN()
		{
			return new MaterialDef()
			{
				Name = "GREEN",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0.1333333333333333, Green = 0.4313725490196078, Blue = 0.1529411764705882 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		/// <summary>
		/// The first builder in declaration order with a non-zero shininess (0.5). Its specular
		/// stays black, unlike the six builders that follow it.
		/// </summary>
		private static MaterialDef Create_Aluminium()
		{
			return new MaterialDef()
			{
				Name = "Aluminium",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0.9, Green = 0.9, Blue = 0.9 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0.5,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		/// <summary>
		/// From here through Heliospectra.White, specular is opaque white and shininess is 0.5;
		/// this entry pairs those settings with a black ambient.
		/// </summary>
		private static MaterialDef Create_Autopot_Pot()
		{
			return new MaterialDef()
			{
				Name = "Autopot.Pot",
				Specular = { Alpha = 1, Red = 1, Green = 1, Blue = 1 },
				Ambient = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0.5,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_Dalmeto_Blue()
		{
			return new MaterialDef()
			{
				Name = "Dalmeto.Blue",
				Specular = { Alpha = 1, Red = 1, Green = 1, Blue = 1 },
				Ambient = { Alpha = 1, Red = 0, Green = 0, Blue = 1 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0.5,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_Dalmeto_Orange()
		{
			return new MaterialDef()
			{
				Name = "Dalmeto.Orange",
				Specular = { Alpha = 1, Red = 1, Green = 1, Blue = 1 },
				Ambient = { Alpha = 1, Red = 1, Green = 0.50196078431372548, Blue = 0 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0.5,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		/// <summary>
		/// Default and FOLLOW are the only materials that set specular, ambient and diffuse all to
		/// opaque white, and the two builders are identical apart from the name.
		/// </summary>
		private static MaterialDef Create_Default()
		{
			return new MaterialDef()
			{
				Name = "Default",
				Specular = { Alpha = 1, Red = 1, Green = 1, Blue = 1 },
				Ambient = { Alpha = 1, Red = 1, Green = 1, Blue = 1 },
				Diffuse = { Alpha = 1, Red = 1, Green = 1, Blue = 1 },
				Shininess = 0.5,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_Generic_Green()
		{
			return new MaterialDef()
			{
				Name = "Generic.Green",
				Specular = { Alpha = 1, Red = 1, Green = 1, Blue = 1 },
				Ambient = { Alpha = 1, Red = 0, Green = 0.50196078431372548, Blue = 0 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0.5,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_Heliospectra_White()
		{
			return new MaterialDef()
			{
				Name = "Heliospectra.White",
				Specular = { Alpha = 1, Red = 1, Green = 1, Blue = 1 },
				Ambient = { Alpha = 1, Red = 1, Green = 1, Blue = 1 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0.5,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		/// <summary>
		/// The only builder that sets IsTransparent to true. It also lowers diffuse alpha to 0.9,
		/// sets specular alpha to zero, and tiles its Resource texture at a 0.025 scale on both
		/// axes.
		/// </summary>
		private static MaterialDef Create_Mesh()
		{
			return new MaterialDef()
			{
				Name = "Mesh",
				Specular = { Alpha = 0, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 1, Green = 1, Blue = 1 },
				Diffuse = { Alpha = 0.9, Red = 1, Green = 1, Blue = 1 },
				Shininess = 0,
				Texture = { Name = "Texture", Content = Resource.Texture_Mesh },
				TextureScaleX = 0.025,
				TextureScaleY = 0.025,
				RepeatDistance = 0,
				IsTransparent = true,
			};
		}
		/// <summary>
		/// YA.ANNIG, YH.CHRRY and YM.MAPLE follow one pattern: every colour, including its alpha,
		/// is zero, the texture content comes from Resource, and both scales are 0.25. The three
		/// differ only in name and texture content.
		/// </summary>
		private static MaterialDef Create_YA_ANNIG()
		{
			return new MaterialDef()
			{
				Name = "YA.ANNIG",
				Specular = { Alpha = 0, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 0, Red = 0, Green = 0, Blue = 0 },
				Diffuse = { Alpha = 0, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture", Content = Resource.Texture_YA_ANNIG },
				TextureScaleX = 0.25,
				TextureScaleY = 0.25,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		/// <summary>
		/// Shares the 0.25 texture scale with the three entries around it, but keeps ambient and
		/// diffuse alpha at 1, sets each diffuse channel to 0.5, and uses a shininess of 0.2.
		/// </summary>
		private static MaterialDef Create_YB_BLMAP()
		{
			return new MaterialDef()
			{
				Name = "YB.BLMAP",
				Specular = { Alpha = 0, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Diffuse = { Alpha = 1, Red = 0.5, Green = 0.5, Blue = 0.5 },
				Shininess = 0.2,
				Texture = { Name = "Texture", Content = Resource.Texture_YB_BLMAP },
				TextureScaleX = 0.25,
				TextureScaleY = 0.25,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_YH_CHRRY()
		{
			return new MaterialDef()
			{
				Name = "YH.CHRRY",
				Specular = { Alpha = 0, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 0, Red = 0, Green = 0, Blue = 0 },
				Diffuse = { Alpha = 0, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture", Content = Resource.Texture_YH_CHRRY },
				TextureScaleX = 0.25,
				TextureScaleY = 0.25,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		private static MaterialDef Create_YM_MAPLE()
		{
			return new MaterialDef()
			{
				Name = "YM.MAPLE",
				Specular = { Alpha = 0, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 0, Red = 0, Green = 0, Blue = 0 },
				Diffuse = { Alpha = 0, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture", Content = Resource.Texture_YM_MAPLE },
				TextureScaleX = 0.25,
				TextureScaleY = 0.25,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		/// <summary>
		/// Declared after the texture builders but added between 101.008 and 101.010; it matches
		/// Heliospectra.White in every value except the name.
		/// </summary>
		private static MaterialDef Create_101_009()
		{
			return new MaterialDef()
			{
				Name = "101.009",
				Specular = { Alpha = 1, Red = 1, Green = 1, Blue = 1 },
				Ambient = { Alpha = 1, Red = 1, Green = 1, Blue = 1 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0.5,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		/// <summary>
		/// Matches Default except for the name, and it is the last material that AppendToLibrary
		/// adds.
		/// </summary>
		private static MaterialDef Create_FOLLOW()
		{
			return new MaterialDef()
			{
				Name = "FOLLOW",
				Specular = { Alpha = 1, Red = 1, Green = 1, Blue = 1 },
				Ambient = { Alpha = 1, Red = 1, Green = 1, Blue = 1 },
				Diffuse = { Alpha = 1, Red = 1, Green = 1, Blue = 1 },
				Shininess = 0.5,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		/// <summary>
		/// Declared near the end of the class but added between 104.017 and 105.001; untextured,
		/// with only the ambient channels differing from the common layout.
		/// </summary>
		private static MaterialDef Create_104_018()
		{
			return new MaterialDef()
			{
				Name = "104.018",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 0.6352941176470588, Green = 0.6431372549019608, Blue = 0.6470588235294118 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
		/// <summary>
		/// The last builder declared; it is added between 104.018 and 115.005.
		/// </summary>
		private static MaterialDef Create_105_001()
		{
			return new MaterialDef()
			{
				Name = "105.001",
				Specular = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Ambient = { Alpha = 1, Red = 1, Green = 0.9137254901960784, Blue = 0 },
				Diffuse = { Alpha = 1, Red = 0, Green = 0, Blue = 0 },
				Shininess = 0,
				Texture = { Name = "Texture" },
				TextureScaleX = 0,
				TextureScaleY = 0,
				RepeatDistance = 0,
				IsTransparent = false,
			};
		}
	}
	
	/// <summary>
	/// Implements IChoiceSelector by generating a range of numbers on demand instead of storing a
	/// list. The three properties are public and settable, so the range can change after
	/// construction, and later enumerations will see the new values.
	/// </summary>
	public class MeasureChoices : IChoiceSelector
	{
		public double Minimum { get; set; }
		public double Maximum { get; set; }
		public double Increment { get; set; }
		/// <summary>
		/// Increment defaults to 1, so new MeasureChoices(2, 4) produces 2, 3 and 4. No argument
		/// checks are made: a minimum above the maximum is accepted here and later yields nothing.
		/// </summary>
		public MeasureChoices(double minimum, double maximum, double increment = 1)
		{
			this.Minimum = minimum;
			this.Maximum = maximum;
			this.Increment = increment;
		}
		/// <summary>
		/// An iterator: nothing runs until the result is enumerated, and Minimum, Maximum and
		/// Increment are read at that point, not when GetChoices is called. Each new enumeration
		/// starts again from Minimum. Increment must be positive for the sequence to end; with
		/// zero, f stays at Minimum and the loop never finishes whenever Minimum is not above
		/// Maximum.
		/// </summary>
		public IEnumerable<Choice> GetChoices()
		{
			// The upper bound is inclusive. With minimum 1, maximum 2 and increment 0.5, the loop
			// yields 1, 1.5 and 2, then stops when f reaches 2.5.
			for (double f = this.Minimum; f <= this.Maximum; f += this.Increment)
			{
				// Value is the number formatted on its own, and Description is the same text
				// followed by a double-quote character. For example, 1.5 gives Value "1.5" and
				// Description 1.5". string.Format without a provider uses the current culture, so
				// the decimal separator can differ from one machine to another.
				yield return new Choice()
				{ 
					Value = string.Format("{0}", f), 
					Description = string.Format("{0}\"", f) 
				};
			}
		}
	}
}
