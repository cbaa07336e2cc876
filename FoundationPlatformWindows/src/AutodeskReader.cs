/*
 * Reads an AutoCAD drawing through Eyeshot's ReadAutodesk and replays its 2D entities onto a
 * Block2DDrawer. Load must succeed first: it builds the reader and lists the names of visible
 * layers in Layers. The caller then fills SelectedLayers, and Draw walks the top-level entities,
 * passing only those on a selected layer to DrawEntity. DrawEntity picks a private Draw overload
 * by runtime type. Block references apply their transform inside a Save/Restore pair and recurse
 * back into DrawEntity for the block's own entities.
 */
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using Foundation.Drawing;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Foundation.Platform.Windows
{
	public class AutodeskReader : IAutodeskReader
	{
		#region Attributes

		/// <summary>
		/// Null until Load runs; Draw reads its Entities and the block-reference overload reads its
		/// Blocks table, so calling Draw before Load throws.
		/// </summary>
		protected ReadAutodesk Reader;

		#endregion Attributes

		#region Standard

		/// <summary>
		/// Both lists start empty, so Load can append and callers can fill SelectedLayers without
		/// null checks.
		/// </summary>
		public AutodeskReader()
		{
			Layers = new List<string>();
			SelectedLayers = new List<string>();
		}

		#endregion Standard

		#region IAutodeskReader Members

		public void Draw(Block2DDrawer drawer)
		{
			foreach (Entity entity in Reader.Entities)
			{
				if (AllowEntity(entity))
				{
					DrawEntity(drawer, entity);
				}
			}
		}

		/// <summary>
		/// The type tests run in order and the first match wins, so a derived entity type must be
		/// tested before its base type. Types that match no case produce no output.
		/// </summary>
		public void DrawEntity(Block2DDrawer drawer, Entity entity)
		{
			if (entity is Line line)
			{
				Draw(drawer, line);
				return;
			}

			if (entity is LinearPath linear)
			{
				Draw(drawer, linear);
				return;
			}

			if (entity is BlockReference blockRef)
			{
				Draw(drawer, blockRef);
				return;
			}

			if (entity is Arc arc)
			{
				Draw(drawer, arc);
				return;
			}

			if (entity is Circle circle)
			{
				Draw(drawer, circle);
				return;
			}

			if (entity is Curve curve)
			{
				Draw(drawer, curve);
				return;
			}

			if (entity is MultilineText text)
			{
				Draw(drawer, text);
				return;
			}

			if (entity is LinearDim linearDim)
			{
				Draw(drawer, linearDim);
				return;
			}
		}

		public void Exit()
		{
		}

		/// <summary>
		/// Any failure is shown in a message box and swallowed, so the caller gets no exception.
		/// The previous cursor is restored on both paths.
		/// </summary>
		public void Load(string filename)
		{
			Cursor cursor = Cursor.Current;

			Cursor.Current = Cursors.WaitCursor;

			try
			{
				Reader = new ReadAutodesk(filename, null, false, true);
				Reader.DoWork();

				// The reader's layer table is only complete once DoWork has returned. Layers is
				// not cleared here, so a second Load appends to the names from the first.
				foreach (devDept.Eyeshot.Layer layer in Reader.Layers)
				{
					if (layer.Visible)
					{
						Layers.Add(layer.Name);
					}
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.ToString());
			}

			Cursor.Current = cursor;
		}

		#endregion IAutodeskReader Members

		#region Attributes

		public List<string> Layers { get; }

		/// <summary>
		/// Filled by the caller. An empty list makes Draw output nothing.
		/// </summary>
		public List<string> SelectedLayers { get; }

		#endregion Attributes

		#region Implementation

		private bool AllowEntity(Entity entity)
		{
			// Uses the list's default string equality, so layer names must match exactly,
			// including case.
			return SelectedLayers.Contains(entity.LayerName);
		}

		private void Draw(Block2DDrawer drawer, Line entity)
		{
			if (entity == null)
			{
				return;
			}

			// Only the first two vertices are used and Z is dropped.
			drawer.DrawLine(entity.Vertices[0].X, entity.Vertices[0].Y, entity.Vertices[1].X, entity.Vertices[1].Y);
		}

		private void Draw(Block2DDrawer drawer, LinearPath entity)
		{
			if (entity == null)
			{
				return;
			}

			List<Vector2> vertices = new List<Vector2>();

			foreach (var vertex in entity.Vertices)
			{
				vertices.Add(new Vector2(vertex.X, vertex.Y));
			}

			// Repeats the first vertex so the drawn path returns to its start; a closed square
			// with 4 vertices is sent as 5 points.
			if (entity.IsClosed)
			{
				var vertex = entity.Vertices[0];

				vertices.Add(new Vector2(vertex.X, vertex.Y));
			}

			drawer.DrawPath(vertices.ToArray());
		}

		private void Draw(Block2DDrawer drawer, BlockReference blockRef)
		{
			if (blockRef == null)
			{
				return;
			}

			// The block definition is looked up by name in the reader's block table.
			var block = Reader.Blocks[blockRef.BlockName];

			// Saving before the transforms lets Restore undo them, so sibling entities drawn
			// afterwards are unaffected.
			drawer.Save();

			// -> Aplicar todas las transformaciones
			var transformation = blockRef.GetFullTransformation(Reader.Blocks, null);

			devDept.Geometry.Point3D position;
			devDept.Geometry.Vector3D scale;
			devDept.Geometry.Vector3D angle;

			// The full transform is split into position, scale and angle and applied as translate,
			// then scale, then rotate. Only X/Y scale and rotation about Z are kept; Rotate is
			// given degrees.
			TransformationHelper.DecomposeReadable(transformation, out position, out scale, out angle);

			drawer.Translate(position.X, position.Y);
			drawer.Scale(scale.X, scale.Y);
			drawer.Rotate(Utils.Core.MathService.Rad2Deg(angle.Z));

			// Nested entities skip the layer filter, and nested block references recurse with
			// their own Save/Restore.
			foreach (var entity in block.Entities)
			{
				DrawEntity(drawer, entity);
			}

			drawer.Restore();
		}

		private void Draw(Block2DDrawer drawer, Arc entity)
		{
			if (entity == null)
			{
				return;
			}

			List<Vector2> points = new List<Vector2>();

			// The curve is sampled into points along its length with a step of 1, and the points
			// are drawn as a polyline.
			var pitches = entity.GetPointsByLength(1);
			foreach (var pitch in pitches)
			{
				Vector2 vector = new Vector2(pitch.X, pitch.Y);

				points.Add(vector);
			}

			drawer.DrawPath(points.ToArray());
		}

		private void Draw(Block2DDrawer drawer, Circle entity)
		{
			if (entity == null)
			{
				return;
			}

			List<Vector2> points = new List<Vector2>();

			var pitches = entity.GetPointsByLength(1);
			foreach (var pitch in pitches)
			{
				Vector2 vector = new Vector2(pitch.X, pitch.Y);

				points.Add(vector);
			}

			drawer.DrawPath(points.ToArray());
		}

		private void Draw(Block2DDrawer drawer, Curve entity)
		{
		}

		private void Draw(Block2DDrawer drawer, MultilineText entity)
		{
			if (entity == null)
			{
				return;
			}

			// A null text string is drawn as empty.
			string text = entity.TextString ?? "";
			double height = entity.Height;

			Foundation.Canvas.TextAlign horzAlign = Foundation.Canvas.TextAlign.Left;
			Foundation.Canvas.TextAlign vertAlign = Foundation.Canvas.TextAlign.Top;

			// Alignments without a case keep the Left/Top defaults set above.
			switch (entity.Alignment)
			{
				case devDept.Eyeshot.Entities.Text.alignmentType.TopCenter:
					horzAlign = Foundation.Canvas.TextAlign.Center;
					vertAlign = Foundation.Canvas.TextAlign.Top;
					break;
				case devDept.Eyeshot.Entities.Text.alignmentType.TopLeft:
					horzAlign = Foundation.Canvas.TextAlign.Left;
					vertAlign = Foundation.Canvas.TextAlign.Top;
					break;

				case devDept.Eyeshot.Entities.Text.alignmentType.TopRight:
					horzAlign = Foundation.Canvas.TextAlign.Right;
					vertAlign = Foundation.Canvas.TextAlign.Top;
					break;

				case devDept.Eyeshot.Entities.Text.alignmentType.BaselineCenter:
					horzAlign = Foundation.Canvas.TextAlign.Center;
					vertAlign = Foundation.Canvas.TextAlign.Top;
					break;

				case devDept.Eyeshot.Entities.Text.alignmentType.BaselineLeft:
					horzAlign = Foundation.Canvas.TextAlign.Left;
					vertAlign = Foundation.Canvas.TextAlign.Top;
					break;

				case devDept.Eyeshot.Entities.Text.alignmentType.BaselineRight:
					horzAlign = Foundation.Canvas.TextAlign.Right;
					vertAlign = Foundation.Canvas.TextAlign.Top;
					break;

				case devDept.Eyeshot.Entities.Text.alignmentType.MiddleCenter:
					horzAlign = Foundation.Canvas.TextAlign.Center;
					vertAlign = Foundation.Canvas.TextAlign.Middle;
					break;

				case devDept.Eyeshot.Entities.Text.alignmentType.MiddleLeft:
					horzAlign = Foundation.Canvas.TextAlign.Left;
					vertAlign = Foundation.Canvas.TextAlign.Middle;
					break;

				case devDept.Eyeshot.Entities.Text.alignmentType.MiddleRight:
					horzAlign = Foundation.Canvas.TextAlign.Right;
					vertAlign = Foundation.Canvas.TextAlign.Middle;
					break;

				case devDept.Eyeshot.Entities.Text.alignmentType.BottomCenter:
					horzAlign = Foundation.Canvas.TextAlign.Center;
					vertAlign = Foundation.Canvas.TextAlign.Center;
					break;

				case devDept.Eyeshot.Entities.Text.alignmentType.BottomLeft:
					horzAlign = Foundation.Canvas.TextAlign.Left;
					vertAlign = Foundation.Canvas.TextAlign.Center;
					break;

				case devDept.Eyeshot.Entities.Text.alignmentType.BottomRight:
					horzAlign = Foundation.Canvas.TextAlign.Right;
					vertAlign = Foundation.Canvas.TextAlign.Center;
					break;
			}

			// The drawer moves to the insertion point and rotates by the angle of the text plane's
			// X axis, so the string is drawn at the local origin. Restore then undoes the font,
			// alignment and transform changes.
			drawer.Save();
			drawer.Translate(entity.InsertionPoint.X, entity.InsertionPoint.Y);
			drawer.Rotate(OpenTK.MathHelper.RadiansToDegrees(entity.Plane.AxisX.AngleInXY));
			drawer.SetFontHeight(height);
			drawer.SetAlignment(horzAlign, vertAlign);
			drawer.DrawString(text, 0, 0);
			drawer.Restore();
		}

		private void Draw(Block2DDrawer drawer, LinearDim entity)
		{
		}

		#endregion Implementation
	}
}
