/*
 * Draws a fixed front-view line drawing of the joint and adds one fixed article to a quote. The
 * class has no fields, and neither method reads any state, so Calculate and DrawFront can be
 * called in any order. DrawFront only issues DrawLine calls with hard-coded coordinates. It never
 * saves, translates or restores the drawer, so the caller's current transform decides where the
 * figure lands. In local units the figure spans x from -3 to 3 and y from 0 to 2.337.
 */
using Foundation.Drawing;
using MoDraw;

namespace Tortatia.Products.SafeRAK60Gen2
{
	public class FestoonTrackJoint: Product
	{
		/// <summary>
		/// Always adds a quantity of 1 under the fixed article code; nothing is derived from the
		/// product or the quote.
		/// </summary>
		public override void Calculate(Quote quote)
		{
			quote.AddProduct(1, "D36.812.001");
		}

		/// <summary>
		/// Most of the figure is four columns centred at y = 2 and x = 2.25, 0.75, -0.75 and -2.25,
		/// 1.5 apart, above a rectangular frame. Moving a column means shifting every x in each of
		/// its groups by the same amount.
		/// </summary>
		public override void DrawFront(IDrawer drawer)
		{
			// Closed five-sided outline around (2.25, 2), starting and ending at (2.438, 2). It is
			// followed by a diamond reaching 0.156 either side of the same centre. The three later
			// groups of this shape are exact copies shifted by -1.5 each time, so 2.438 becomes
			// 0.938, -0.562 and -2.062.
			drawer.DrawLine(2.438, 2, 2.308, 2.178);
			drawer.DrawLine(2.308, 2.178, 2.098, 2.11);
			drawer.DrawLine(2.098, 2.11, 2.098, 1.89);
			drawer.DrawLine(2.098, 1.89, 2.308, 1.822);
			drawer.DrawLine(2.308, 1.822, 2.438, 2);
			drawer.DrawLine(2.407, 2, 2.25, 2.156);
			drawer.DrawLine(2.25, 2.156, 2.094, 2);
			drawer.DrawLine(2.094, 2, 2.25, 1.843);
			drawer.DrawLine(2.25, 1.843, 2.407, 2);
			drawer.DrawLine(0.938, 2, 0.808, 2.178);
			drawer.DrawLine(0.808, 2.178, 0.598, 2.11);
			drawer.DrawLine(0.598, 2.11, 0.598, 1.89);
			drawer.DrawLine(0.598, 1.89, 0.808, 1.822);
			drawer.DrawLine(0.808, 1.822, 0.938, 2);
			drawer.DrawLine(0.907, 2, 0.75, 2.156);
			drawer.DrawLine(0.75, 2.156, 0.594, 2);
			drawer.DrawLine(0.594, 2, 0.75, 1.843);
			drawer.DrawLine(0.75, 1.843, 0.907, 2);
			drawer.DrawLine(-0.562, 2, -0.692, 2.178);
			drawer.DrawLine(-0.692, 2.178, -0.902, 2.11);
			drawer.DrawLine(-0.902, 2.11, -0.902, 1.89);
			drawer.DrawLine(-0.902, 1.89, -0.692, 1.822);
			drawer.DrawLine(-0.692, 1.822, -0.562, 2);
			drawer.DrawLine(-0.593, 2, -0.75, 2.156);
			drawer.DrawLine(-0.75, 2.156, -0.906, 2);
			drawer.DrawLine(-0.906, 2, -0.75, 1.843);
			drawer.DrawLine(-0.75, 1.843, -0.593, 2);
			drawer.DrawLine(-2.062, 2, -2.192, 2.178);
			drawer.DrawLine(-2.192, 2.178, -2.402, 2.11);
			drawer.DrawLine(-2.402, 2.11, -2.402, 1.89);
			drawer.DrawLine(-2.402, 1.89, -2.192, 1.822);
			drawer.DrawLine(-2.192, 1.822, -2.062, 2);
			drawer.DrawLine(-2.093, 2, -2.25, 2.156);
			drawer.DrawLine(-2.25, 2.156, -2.406, 2);
			drawer.DrawLine(-2.406, 2, -2.25, 1.843);
			drawer.DrawLine(-2.25, 1.843, -2.093, 2);
			// Closed ring of radius about 0.34 around (2.25, 2): the right-most x is 2.59 and the
			// top y is 2.34. The first four short segments form a notch where the ring is broken.
			// The later rings are not plain shifts, because the notch sits at a different angle in
			// each, so each one must be edited on its own.
			drawer.DrawLine(2.479, 2.166, 2.513, 2.197);
			drawer.DrawLine(2.465, 2.248, 2.443, 2.228);
			drawer.DrawLine(2.521, 2.205, 2.513, 2.197);
			drawer.DrawLine(2.465, 2.248, 2.473, 2.256);
			drawer.DrawLine(2.473, 2.256, 2.264, 2.34);
			drawer.DrawLine(2.264, 2.34, 2.049, 2.274);
			drawer.DrawLine(2.049, 2.274, 1.922, 2.088);
			drawer.DrawLine(1.922, 2.088, 1.939, 1.863);
			drawer.DrawLine(1.939, 1.863, 2.092, 1.699);
			drawer.DrawLine(2.092, 1.699, 2.315, 1.666);
			drawer.DrawLine(2.315, 1.666, 2.509, 1.78);
			drawer.DrawLine(2.509, 1.78, 2.59, 1.99);
			drawer.DrawLine(2.59, 1.99, 2.521, 2.205);
			// Same ring around (0.75, 2), with its notch near the top at about x = 0.72.
			drawer.DrawLine(0.761, 2.281, 0.757, 2.328);
			drawer.DrawLine(0.687, 2.322, 0.69, 2.281);
			drawer.DrawLine(0.756, 2.34, 0.757, 2.328);
			drawer.DrawLine(0.687, 2.322, 0.686, 2.334);
			drawer.DrawLine(0.686, 2.334, 0.491, 2.22);
			drawer.DrawLine(0.491, 2.22, 0.41, 2.01);
			drawer.DrawLine(0.41, 2.01, 0.478, 1.796);
			drawer.DrawLine(0.478, 1.796, 0.665, 1.671);
			drawer.DrawLine(0.665, 1.671, 0.89, 1.69);
			drawer.DrawLine(0.89, 1.69, 1.053, 1.845);
			drawer.DrawLine(1.053, 1.845, 1.083, 2.068);
			drawer.DrawLine(1.083, 2.068, 0.967, 2.261);
			drawer.DrawLine(0.967, 2.261, 0.756, 2.34);
			// Ring around (-0.75, 2), with its notch toward the upper right near (-0.5, 2.2).
			drawer.DrawLine(-0.503, 2.135, -0.465, 2.163);
			drawer.DrawLine(-0.506, 2.22, -0.539, 2.197);
			drawer.DrawLine(-0.455, 2.17, -0.465, 2.163);
			drawer.DrawLine(-0.506, 2.22, -0.497, 2.227);
			drawer.DrawLine(-0.497, 2.227, -0.694, 2.335);
			drawer.DrawLine(-0.694, 2.335, -0.916, 2.297);
			drawer.DrawLine(-0.916, 2.297, -1.065, 2.128);
			drawer.DrawLine(-1.065, 2.128, -1.076, 1.903);
			drawer.DrawLine(-1.076, 1.903, -0.944, 1.72);
			drawer.DrawLine(-0.944, 1.72, -0.726, 1.661);
			drawer.DrawLine(-0.726, 1.661, -0.52, 1.75);
			drawer.DrawLine(-0.52, 1.75, -0.414, 1.949);
			drawer.DrawLine(-0.414, 1.949, -0.455, 2.17);
			// Ring around (-2.25, 2), with its notch on the right side near y = 2.
			drawer.DrawLine(-1.93, 1.991, -1.922, 1.992);
			drawer.DrawLine(-1.928, 2.062, -1.959, 2.059);
			drawer.DrawLine(-1.91, 1.993, -1.922, 1.992);
			drawer.DrawLine(-1.928, 2.062, -1.916, 2.063);
			drawer.DrawLine(-1.916, 2.063, -2.029, 2.258);
			drawer.DrawLine(-2.029, 2.258, -2.238, 2.34);
			drawer.DrawLine(-2.238, 2.34, -2.453, 2.272);
			drawer.DrawLine(-2.453, 2.272, -2.579, 2.085);
			drawer.DrawLine(-2.579, 2.085, -2.56, 1.861);
			drawer.DrawLine(-2.56, 1.861, -2.405, 1.698);
			drawer.DrawLine(-2.405, 1.698, -2.182, 1.667);
			drawer.DrawLine(-2.182, 1.667, -1.989, 1.782);
			drawer.DrawLine(-1.989, 1.782, -1.91, 1.993);
			// Hexagon with corners 0.325 from (2.25, 2), for example (2.575, 2) and (1.925,
			// 1.999). Each edge is drawn as two halves meeting at its midpoint. Inner segments
			// through points such as (2.532, 2) form a twelve-point ring of radius about 0.28
			// through those midpoints. The segments are not listed in path order. The next three
			// groups are exact shifts of this one by -1.5.
			drawer.DrawLine(2.413, 1.719, 2.25, 1.718);
			drawer.DrawLine(2.494, 1.859, 2.413, 1.719);
			drawer.DrawLine(2.25, 1.718, 2.391, 1.756);
			drawer.DrawLine(2.391, 1.756, 2.494, 1.859);
			drawer.DrawLine(2.088, 1.718, 2.006, 1.859);
			drawer.DrawLine(2.25, 1.718, 2.088, 1.718);
			drawer.DrawLine(2.006, 1.859, 2.11, 1.756);
			drawer.DrawLine(2.11, 1.756, 2.25, 1.718);
			drawer.DrawLine(1.925, 1.999, 2.006, 2.14);
			drawer.DrawLine(2.006, 1.859, 1.925, 1.999);
			drawer.DrawLine(2.006, 2.14, 1.969, 1.999);
			drawer.DrawLine(1.969, 1.999, 2.006, 1.859);
			drawer.DrawLine(2.006, 2.14, 2.087, 2.281);
			drawer.DrawLine(2.25, 2.281, 2.109, 2.243);
			drawer.DrawLine(2.109, 2.243, 2.006, 2.14);
			drawer.DrawLine(2.087, 2.281, 2.25, 2.281);
			drawer.DrawLine(2.25, 2.281, 2.412, 2.282);
			drawer.DrawLine(2.494, 2.141, 2.39, 2.244);
			drawer.DrawLine(2.39, 2.244, 2.25, 2.281);
			drawer.DrawLine(2.412, 2.282, 2.494, 2.141);
			drawer.DrawLine(2.494, 2.141, 2.575, 2);
			drawer.DrawLine(2.494, 1.859, 2.532, 2);
			drawer.DrawLine(2.532, 2, 2.494, 2.141);
			drawer.DrawLine(2.575, 2, 2.494, 1.859);
			drawer.DrawLine(0.913, 1.719, 0.75, 1.718);
			drawer.DrawLine(0.994, 1.859, 0.913, 1.719);
			drawer.DrawLine(0.75, 1.718, 0.891, 1.756);
			drawer.DrawLine(0.891, 1.756, 0.994, 1.859);
			drawer.DrawLine(0.588, 1.718, 0.506, 1.859);
			drawer.DrawLine(0.75, 1.718, 0.588, 1.718);
			drawer.DrawLine(0.506, 1.859, 0.61, 1.756);
			drawer.DrawLine(0.61, 1.756, 0.75, 1.718);
			drawer.DrawLine(0.425, 1.999, 0.506, 2.14);
			drawer.DrawLine(0.506, 1.859, 0.425, 1.999);
			drawer.DrawLine(0.506, 2.14, 0.469, 1.999);
			drawer.DrawLine(0.469, 1.999, 0.506, 1.859);
			drawer.DrawLine(0.506, 2.14, 0.587, 2.281);
			drawer.DrawLine(0.75, 2.281, 0.609, 2.243);
			drawer.DrawLine(0.609, 2.243, 0.506, 2.14);
			drawer.DrawLine(0.587, 2.281, 0.75, 2.281);
			drawer.DrawLine(0.75, 2.281, 0.912, 2.282);
			drawer.DrawLine(0.994, 2.141, 0.89, 2.244);
			drawer.DrawLine(0.89, 2.244, 0.75, 2.281);
			drawer.DrawLine(0.912, 2.282, 0.994, 2.141);
			drawer.DrawLine(0.994, 2.141, 1.075, 2);
			drawer.DrawLine(0.994, 1.859, 1.032, 2);
			drawer.DrawLine(1.032, 2, 0.994, 2.141);
			drawer.DrawLine(1.075, 2, 0.994, 1.859);
			drawer.DrawLine(-0.587, 1.719, -0.75, 1.718);
			drawer.DrawLine(-0.506, 1.859, -0.587, 1.719);
			drawer.DrawLine(-0.75, 1.718, -0.609, 1.756);
			drawer.DrawLine(-0.609, 1.756, -0.506, 1.859);
			drawer.DrawLine(-0.912, 1.718, -0.994, 1.859);
			drawer.DrawLine(-0.75, 1.718, -0.912, 1.718);
			drawer.DrawLine(-0.994, 1.859, -0.89, 1.756);
			drawer.DrawLine(-0.89, 1.756, -0.75, 1.718);
			drawer.DrawLine(-1.075, 1.999, -0.994, 2.14);
			drawer.DrawLine(-0.994, 1.859, -1.075, 1.999);
			drawer.DrawLine(-0.994, 2.14, -1.031, 1.999);
			drawer.DrawLine(-1.031, 1.999, -0.994, 1.859);
			drawer.DrawLine(-0.994, 2.14, -0.913, 2.281);
			drawer.DrawLine(-0.75, 2.281, -0.891, 2.243);
			drawer.DrawLine(-0.891, 2.243, -0.994, 2.14);
			drawer.DrawLine(-0.913, 2.281, -0.75, 2.281);
			drawer.DrawLine(-0.75, 2.281, -0.588, 2.282);
			drawer.DrawLine(-0.506, 2.141, -0.61, 2.244);
			drawer.DrawLine(-0.61, 2.244, -0.75, 2.281);
			drawer.DrawLine(-0.588, 2.282, -0.506, 2.141);
			drawer.DrawLine(-0.506, 2.141, -0.425, 2);
			drawer.DrawLine(-0.506, 1.859, -0.468, 2);
			drawer.DrawLine(-0.468, 2, -0.506, 2.141);
			drawer.DrawLine(-0.425, 2, -0.506, 1.859);
			drawer.DrawLine(-2.087, 1.719, -2.25, 1.718);
			drawer.DrawLine(-2.006, 1.859, -2.087, 1.719);
			drawer.DrawLine(-2.25, 1.718, -2.109, 1.756);
			drawer.DrawLine(-2.109, 1.756, -2.006, 1.859);
			drawer.DrawLine(-2.412, 1.718, -2.494, 1.859);
			drawer.DrawLine(-2.25, 1.718, -2.412, 1.718);
			drawer.DrawLine(-2.494, 1.859, -2.39, 1.756);
			drawer.DrawLine(-2.39, 1.756, -2.25, 1.718);
			drawer.DrawLine(-2.575, 1.999, -2.494, 2.14);
			drawer.DrawLine(-2.494, 1.859, -2.575, 1.999);
			drawer.DrawLine(-2.494, 2.14, -2.531, 1.999);
			drawer.DrawLine(-2.531, 1.999, -2.494, 1.859);
			drawer.DrawLine(-2.494, 2.14, -2.413, 2.281);
			drawer.DrawLine(-2.25, 2.281, -2.391, 2.243);
			drawer.DrawLine(-2.391, 2.243, -2.494, 2.14);
			drawer.DrawLine(-2.413, 2.281, -2.25, 2.281);
			drawer.DrawLine(-2.25, 2.281, -2.088, 2.282);
			drawer.DrawLine(-2.006, 2.141, -2.11, 2.244);
			drawer.DrawLine(-2.11, 2.244, -2.25, 2.281);
			drawer.DrawLine(-2.088, 2.282, -2.006, 2.141);
			drawer.DrawLine(-2.006, 2.141, -1.925, 2);
			drawer.DrawLine(-2.006, 1.859, -1.968, 2);
			drawer.DrawLine(-1.968, 2, -2.006, 2.141);
			drawer.DrawLine(-1.925, 2, -2.006, 1.859);
			// Two horizontal segments at y = 1.75, mirror images about x = 0, over the same x
			// ranges as the small boxes drawn below.
			drawer.DrawLine(-1.5, 1.75, -1.125, 1.75);
			drawer.DrawLine(1.125, 1.75, 1.5, 1.75);
			// Bottom edge at y = 0 from x = -3 to 3, with stubs up to y = 0.067 at each end. Each
			// side of the frame is drawn in separate pieces, and every piece ends where the next
			// begins. Changing a break height therefore means changing both pieces that meet
			// there.
			drawer.DrawLine(-3, 0, -3, 0.067);
			drawer.DrawLine(3, 0, -3, 0);
			drawer.DrawLine(3, 0, 3, 0.067);
			drawer.DrawLine(1.125, 1.513, 1.125, 1.783);
			drawer.DrawLine(1.5, 1.783, 1.5, 1.513);
			drawer.DrawLine(1.125, 1.783, 1.5, 1.783);
			drawer.DrawLine(1.5, 1.768, 1.125, 1.768);
			drawer.DrawLine(-1.5, 1.513, -1.5, 1.783);
			drawer.DrawLine(-1.125, 1.783, -1.125, 1.513);
			drawer.DrawLine(-1.5, 1.783, -1.125, 1.783);
			drawer.DrawLine(-1.125, 1.768, -1.5, 1.768);
			// Three-segment open path at y 0.83 and 1.016 tracing an upper half. It is followed by
			// a closed hexagon centred near (2.25, 0.834) with corners at x = 2.031 and 2.469. The
			// next group mirrors both about x = 0.
			drawer.DrawLine(2.469, 0.83, 2.358, 1.016);
			drawer.DrawLine(2.358, 1.016, 2.142, 1.016);
			drawer.DrawLine(2.142, 1.016, 2.031, 0.83);
			drawer.DrawLine(2.469, 0.834, 2.359, 1.023);
			drawer.DrawLine(2.359, 1.023, 2.141, 1.023);
			drawer.DrawLine(2.141, 1.023, 2.031, 0.834);
			drawer.DrawLine(2.031, 0.834, 2.141, 0.645);
			drawer.DrawLine(2.141, 0.645, 2.359, 0.645);
			drawer.DrawLine(2.359, 0.645, 2.469, 0.834);
			drawer.DrawLine(-2.031, 0.83, -2.142, 1.016);
			drawer.DrawLine(-2.142, 1.016, -2.358, 1.016);
			drawer.DrawLine(-2.358, 1.016, -2.469, 0.83);
			drawer.DrawLine(-2.031, 0.834, -2.141, 1.023);
			drawer.DrawLine(-2.141, 1.023, -2.359, 1.023);
			drawer.DrawLine(-2.359, 1.023, -2.469, 0.834);
			drawer.DrawLine(-2.469, 0.834, -2.359, 0.645);
			drawer.DrawLine(-2.359, 0.645, -2.141, 0.645);
			drawer.DrawLine(-2.141, 0.645, -2.031, 0.834);
			// Side pieces from 0.067 to 0.138, then a full-width line at y = 0.067 that closes the
			// bottom strip.
			drawer.DrawLine(3, 0.067, 3, 0.138);
			drawer.DrawLine(-3, 0.138, -3, 0.067);
			drawer.DrawLine(-3, 0.067, 3, 0.067);
			// Sides from y = 1.513 up to the top at y = 2.337.
			drawer.DrawLine(3, 2.337, 3, 1.513);
			drawer.DrawLine(-3, 1.513, -3, 2.337);
			// Top edge at y = 2.337 drawn in five pieces. The pieces leave short gaps near x =
			// -2.25, -0.75, 0.75 and 2.25, where the rings above reach y = 2.34.
			drawer.DrawLine(-3, 2.337, -2.292, 2.337);
			drawer.DrawLine(-2.208, 2.337, -0.792, 2.337);
			drawer.DrawLine(-0.708, 2.337, 0.756, 2.337);
			drawer.DrawLine(0.792, 2.337, 2.208, 2.337);
			drawer.DrawLine(2.292, 2.337, 3, 2.337);
			// The remaining side pieces, 1.402 to 1.513, 0.266 to 1.402 and 0.138 to 0.266,
			// complete each side from 0 to 2.337. Together with the divider at y = 1.513 where the
			// boxes begin, they leave breaks at 0.067, 0.138, 0.266, 1.402 and 1.513.
			drawer.DrawLine(3, 1.402, 3, 1.513);
			drawer.DrawLine(-3, 1.402, -3, 1.513);
			drawer.DrawLine(-3, 1.513, 3, 1.513);
			drawer.DrawLine(3, 0.266, 3, 1.402);
			drawer.DrawLine(-3, 1.402, -3, 0.266);
			drawer.DrawLine(3, 0.138, 3, 0.266);
			drawer.DrawLine(-3, 0.138, -3, 0.266);
		}
	}
}
