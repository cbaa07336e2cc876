/*
 * Models one side frame of the old 4D wide-span shelving, made of two posts, horizontal crosses
 * and diagonal braces. The frame adds its product code to a BOM, and it draws itself in front and
 * side views and in 3D. Its size comes either from a Section through the constructor or from
 * fields set directly before Calculate. DrawFront and Render first call Initialize, which rebuilds
 * the shared Crosses and Blocks lists from GetSections, so the lists always match the current
 * Height and SecCount. DrawSide and Calculate never read those lists.
 */
using System.Collections.Generic;
using System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoSystems.WideSpan4D.Parts
{
	public class Frame : IDrawable, IRenderer
	{
		public const float POST_WIDTH = 2;
		private const float CROSS = 1;
		private const float POS_FIRST = 6.75f;
		private const float DIST = 4.75f;
		public float Depth;
		public float Height;
		public int SecCount;
		public float Width;
		private readonly List<Block> Blocks = new List<Block>();
		private readonly List<Cross> Crosses = new List<Cross>();

		public Frame()
		{
		}

		public Frame(Section section)
		{
			// Width takes the section's Height, and DrawSide uses it to place the second post.
			// SecCount 2 splits the frame into two braced bays.
			Width = section.Height;
			Depth = section.Carriage.GetCarriageWidth();
			Height = section.ShelvingHeight.Value;
			SecCount = 2;
		}

		public void Calculate(BOM bom)
		{
			string code = $"200.10{(Height >= 108 ? "3" : "2")}.{Height:000}.{Depth:00}0";
			bom.AddProduct(1, code, "");
		}

		public T GetI<T>() where T : class
		{
			// The as cast yields null when the frame does not implement T, so callers only ask for
			// IDrawable or IRenderer.
			return this as T;
		}

		void IDrawable.DrawTop(IGraphics2D g)
		{
		}

		void IDrawable.DrawFront(IGraphics2D g)
		{
			Initialize();

			// One post at each end runs the full height, and the crosses fill the gap of Depth
			// minus two post widths between them.
			g.DrawRectangle(0, 0, POST_WIDTH, Height, Color.Black, Color.White);
			g.DrawRectangle(Depth - POST_WIDTH, 0, POST_WIDTH, Height, Color.Black, Color.White);

			foreach (var cross in Crosses)
			{
				g.DrawRectangle(POST_WIDTH, cross.Position, Depth - POST_WIDTH - POST_WIDTH, CROSS, Color.Black, Color.White);
			}

			foreach (var block in Blocks)
			{
				switch (block.Orientation)
				{
					case Block.OrientationEnum.Left:
						g.DrawLine(2, block.Position - .5f, Depth - 2, block.Position + block.Height - .5f);
						g.DrawLine(2, block.Position + .5f, Depth - 2, block.Position + block.Height + .5F);
						break;

					case Block.OrientationEnum.Right:
						g.DrawLine(Depth - 2, block.Position - .5f, 2, block.Position + block.Height - .5F);
						g.DrawLine(Depth - 2, block.Position + .5f, 2, block.Position + block.Height + .5F);
						break;
				}
			}
		}

		void IDrawable.DrawSide(IGraphics2D g)
		{
			g.DrawRectangle(-POST_WIDTH + 1, 0, POST_WIDTH, Height, Color.Black, Color.White);
			g.DrawRectangle(Width - 1, 0, POST_WIDTH, Height, Color.Black, Color.White);
		}

		void IRenderer.Render(IDrawer3D g3D)
		{
			Initialize();

			// Posts sit at y -1 with width 2, so each straddles the section boundary by 1.
			g3D.DrawCube(0, -POST_WIDTH + 1, 0, POST_WIDTH, POST_WIDTH, Height);
			g3D.DrawCube(Depth - 2, -POST_WIDTH + 1, 0, 2, 2, Height);

			foreach (var cross in Crosses)
			{
				g3D.DrawCube(POST_WIDTH, -POST_WIDTH + 1, cross.Position, Depth - POST_WIDTH - POST_WIDTH, 2, CROSS);
			}

			foreach (var block in Blocks)
			{
				// Save and Restore keep each brace's translate and rotate from piling onto the
				// next brace.
				g3D.Save();

				switch (block.Orientation)
				{
					case Block.OrientationEnum.Left:
						g3D.Translate(CROSS, -.5, block.Position);
						g3D.Rotate(-block.GetAngle(Depth), 0, 1, 0);
						break;

					case Block.OrientationEnum.Right:
						// A Right brace starts at the top of its block and is rotated the opposite
						// way, so it mirrors a Left brace.
						g3D.Translate(CROSS, -.5, block.Position + block.Height);
						g3D.Rotate(block.GetAngle(Depth), 0, 1, 0);
						break;
				}
				// The brace is a CROSS-thick bar whose length and angle come from MathService,
				// given the horizontal run depth minus POST_WIDTH and the block Height.
				g3D.DrawCube(0, 0, 0, block.GetLength(Depth), CROSS, CROSS);
				g3D.Restore();
			}
		}

		/// <summary>
		/// The list holds POS_FIRST, then SecCount minus 1 evenly spaced points, then Height. With
		/// Height 96 and SecCount 2 it is [6.75, 51.375, 96]. A SecCount below 2 leaves just [6.75,
		/// Height].
		/// </summary>
		private List<float> GetSections()
		{
			var positions = new List<float>();

			positions.Add(POS_FIRST);

			var distance = POS_FIRST;

			for (int j = 0; j < SecCount - 1; j++)
			{
				distance = distance + ((Height - POS_FIRST) / SecCount);
				positions.Add(distance);
			}

			positions.Add(Height);

			return positions;
		}

		private void Initialize()
		{
			var sections = GetSections();
			InitializeBlocks(sections);
			InitializeCrosses(sections);
		}

		private void InitializeBlocks(List<float> sections)
		{
			Blocks.Clear();

			for (int i = 0; i < sections.Count - 1; i++)
			{
				var block = new Block();

				// Each bay's brace is inset DIST from both of its bounding sections. With the
				// sections above, the first block starts at 11.5 with height 35.125, and blocks
				// alternate Left, Right.
				block.Position = sections[i] + DIST;
				block.Height = sections[i + 1] - DIST - block.Position;
				block.Orientation = (i % 2 == 0) ? Block.OrientationEnum.Left : Block.OrientationEnum.Right;

				Blocks.Add(block);
			}
		}

		private void InitializeCrosses(List<float> sections)
		{
			Crosses.Clear();

			for (int i = 0; i < sections.Count - 1; i++)
			{
				// A cross sits 1 below the start of each bay (5.75 and 50.375 in the example), and
				// the last one sits 1 below the top (95).
				Crosses.Add(new Cross(sections[i] - 1));
			}

			Crosses.Add(new Cross(Height - 1));
		}

		private class Cross
		{
			public readonly float Position;

			public Cross(float position)
			{
				this.Position = position;
			}
		}

		private class Block
		{
			public float Height;
			public OrientationEnum Orientation;
			public float Position;

			public float GetAngle(float depth)
			{
				return MathService.GetRotation(depth - POST_WIDTH, Height);
			}

			public float GetLength(float depth)
			{
				return MathService.GetDistance(depth - POST_WIDTH, Height);
			}

			public enum OrientationEnum
			{
				Left,
				Right
			}
		}
	}
}
