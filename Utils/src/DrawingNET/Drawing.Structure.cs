/*
 * A Drawing records primitives as PolygonNode and TextNode children whose vertices are already
 * mapped through the current Context (colors, font, matrix). Nested Drawings form a tree; each
 * child keeps its own Matrix, which is applied at draw time and in GetBounds. PushContext and
 * PopContext bracket temporary changes such as the offsets in AddDrawing. Canvas uses one Drawing
 * as the view, whose context matrix is the screen transform.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OpenTK;

namespace DrawingNET {
    public partial class Drawing : Node {
        readonly Stack<Context> Contexts = new Stack<Context>();
        Context Context;
        /// <summary>
        /// Draw-time transform for this subtree, separate from the record-time Context.Matrix; a
        /// parent's AddDrawing overwrites it.
        /// </summary>
        public Matrix4 Matrix = Matrix4.Identity;
        public List<Node> Nodes = new List<Node>();

        public Drawing() {
            Context.FontName = "Arial";
            Context.FontSize = 2.0f;
            Context.ForeColor = Color.Black;
            Context.BackColor = Color.White;
            Context.Matrix = Matrix4.Identity;
        }

        public void AddDrawing(Drawing drawing) {
            // The matrix is stored on the child itself, so adding the same Drawing instance twice
            // leaves both entries drawing with the last matrix.
            drawing.Matrix = this.Context.Matrix;
            AddNode(drawing);
        }

        public void AddDrawing(Drawing drawing, float x, float y = 0, float z = 0) {
            // Push and pop keep the offset on this child only; later primitives use the earlier
            // matrix.
            PushContext();
            Translate(x, y, z);
            AddDrawing(drawing);
            PopContext();
        }

        public void AddDrawingRight(Drawing drawing, float offset) {
            Bounds3 mbound = GetBounds();
            Bounds3 dbound = drawing.GetBounds();
            // Example: this drawing's max X is 10, the other's min X is 2 and offset is 1, so the
            // translation is 9 and its left edge lands at 11.
            AddDrawing(drawing, offset + mbound.Maximum.X - dbound.Minimum.X, 0, 0);
        }

        public void AddDrawingTop(Drawing drawing, float offset) {
            Bounds3 mbound = GetBounds();
            Bounds3 dbound = drawing.GetBounds();
            // Same as AddDrawingRight but along Y, so the drawing is stacked above with offset as
            // the gap.
            AddDrawing(drawing, 0, offset + mbound.Maximum.Y - dbound.Minimum.Y, 0);
        }

        public void AddNode(Node node) {
            node.Parent = this;
            Nodes.Add(node);
        }

        public override void Draw(Drawer drawer) {
            // The push and pop pair keeps this Matrix from leaking into sibling nodes drawn after
            // this subtree.
            drawer.PushMatrix();
            drawer.MultMatrix(Matrix);

            foreach (Node item in Nodes) {
                item.Draw(drawer);
            }

            drawer.PopMatrix();
        }

        public void DrawBox(float x, float y, float z, float xsize, float ysize, float zsize) {
            Vector3 v1 = new Vector3(x, y, z);
            Vector3 v2 = new Vector3(x + xsize, y, z);
            Vector3 v3 = new Vector3(x + xsize, y + ysize, z);
            Vector3 v4 = new Vector3(x, y + ysize, z);
            Vector3 v5 = new Vector3(x, y, z + zsize);
            Vector3 v6 = new Vector3(x + xsize, y, z + zsize);
            Vector3 v7 = new Vector3(x + xsize, y + ysize, z + zsize);
            Vector3 v8 = new Vector3(x, y + ysize, z + zsize);
            // v1–v4 form the face at z and v5–v8 the face at z + zsize. The drawer paints in list
            // order, so later faces cover earlier ones; here the z + zsize face comes fifth.
            DrawFace(v1, v2, v3, v4);
            DrawFace(v3, v7, v8, v4);
            DrawFace(v2, v3, v7, v6);
            DrawFace(v1, v2, v6, v5);
            DrawFace(v5, v6, v7, v8);
            DrawFace(v1, v4, v8, v5);
        }

        public void DrawBoxUnder(float x, float y, float z, float xsize, float ysize, float zsize) {
            Vector3 v1 = new Vector3(x, y, z);
            Vector3 v2 = new Vector3(x + xsize, y, z);
            Vector3 v3 = new Vector3(x + xsize, y + ysize, z);
            Vector3 v4 = new Vector3(x, y + ysize, z);
            Vector3 v5 = new Vector3(x, y, z + zsize);
            Vector3 v6 = new Vector3(x + xsize, y, z + zsize);
            Vector3 v7 = new Vector3(x + xsize, y + ysize, z + zsize);
            Vector3 v8 = new Vector3(x, y + ysize, z + zsize);
            // Same six faces in another order: the z + zsize face is painted first and the z face
            // last, so the z face ends on top.
            DrawFace(v5, v6, v7, v8);
            DrawFace(v2, v3, v7, v6);
            DrawFace(v3, v7, v8, v4);
            DrawFace(v1, v2, v6, v5);
            DrawFace(v1, v4, v8, v5);
            DrawFace(v1, v2, v3, v4);
        }

        public void DrawEllipse(float x, float y, float width, float height) {
            PolygonNode polygon = new PolygonNode();
            polygon.SetForeColor(Context.ForeColor);
            polygon.SetBackColor(Context.BackColor);

            // Steps of 5 degrees give 73 points, and the last one (360°) repeats the first to
            // close the outline.
            for (float angle = 0; angle <= 360; angle += 5) {
                float rx = (float)(Math.Cos(MathHelper.DegreesToRadians(angle)) * (width / 2));
                float ry = (float)(Math.Sin(MathHelper.DegreesToRadians(angle)) * (height / 2));
                polygon.Add(CreateVector(x + rx, y + ry, 0));
            }

            AddNode(polygon);
        }

        public void DrawFace(Vector3 v1, Vector3 v2, Vector3 v3, Vector3 v4) {
            PolygonNode polygon = new PolygonNode();
            polygon.SetForeColor(Context.ForeColor);
            polygon.SetBackColor(Context.BackColor);
            polygon.Add(CreateVector(v1));
            polygon.Add(CreateVector(v2));
            polygon.Add(CreateVector(v3));
            polygon.Add(CreateVector(v4));
            AddNode(polygon);
        }

        public void DrawLine(float x1, float y1, float x2, float y2) {
            // A line is a degenerate triangle whose third point repeats the first: the outline
            // traces the segment and the fill has no area.
            DrawTriangle(x1, y1, 0, x2, y2, 0, x1, y1, 0);
        }

        public void DrawLine(float x1, float y1, float z1, float x2, float y2, float z2) {
            DrawTriangle(x1, y1, z1, x2, y2, z2, x1, y1, z1);
        }

        public void DrawPolygon(List<Vector3> vectors) {
            PolygonNode polygon = new PolygonNode();
            polygon.SetForeColor(Context.ForeColor);
            polygon.SetBackColor(Context.BackColor);

            foreach (Vector3 vector in vectors) {
                polygon.Add(CreateVector(vector));
            }

            AddNode(polygon);
        }

        public void DrawRectangle(float x, float y, float width, float height) {
            PolygonNode face = new PolygonNode();
            face.SetForeColor(Context.ForeColor);
            face.SetBackColor(Context.BackColor);
            face.Add(CreateVector(x, y, 0));
            face.Add(CreateVector(x + width, y, 0));
            face.Add(CreateVector(x + width, y + height, 0));
            face.Add(CreateVector(x, y + height, 0));
            AddNode(face);
        }

        public void DrawText(float x, float y, float z, string text) {
            TextNode textNode = new TextNode();
            textNode.SetColor(Context.ForeColor);
            textNode.Position = CreateVector(x, y, z);
            textNode.FontName = Context.FontName;
            textNode.FontSize = Context.FontSize;
            textNode.FontBold = Context.FontBold;
            textNode.FontItalic = Context.FontItalic;
            textNode.FontUnderline = Context.FontUnderline;
            textNode.NoBounds = Context.NoBounds;
            textNode.Text = text;
            AddNode(textNode);
        }

        public void DrawTriangle(float x1, float y1, float z1, float x2, float y2, float z2, float x3, float y3, float z3) {
            PolygonNode tri = new PolygonNode();
            tri.SetForeColor(Context.ForeColor);
            tri.SetBackColor(Context.BackColor);
            tri.Add(CreateVector(x1, y1, z1));
            tri.Add(CreateVector(x2, y2, z2));
            tri.Add(CreateVector(x3, y3, z3));
            AddNode(tri);
        }

        public override Bounds3 GetBounds() {
            // Starts from a reset Bounds3 and merges each child's bounds, which are in recorded
            // coordinates; multiplying by Matrix then adds the draw-time transform.
            Bounds3 bound = new Bounds3();
            bound.Reset();

            foreach (Node node in Nodes) {
                Bounds3 nodebound = node.GetBounds();
                bound.Merge(nodebound);
            }

            bound.Multiply(Matrix);
            return bound;
        }

        public Matrix4 GetMatrix() {
            // Returns the record-time context matrix, not the Matrix field; Canvas uses this as
            // MainDrawing's view transform.
            return Context.Matrix;
        }

        public void PopContext() {
            Context = Contexts.Pop();
        }

        public void PushContext() {
            Contexts.Push(Context);
        }

        public void SetBackColor(Color color) {
            Context.BackColor = color;
        }

        public void SetFont(string fontName, float fontSize) {
            Context.FontName = fontName;
            Context.FontSize = fontSize;
        }

        public void SetFontBold(bool value) {
            Context.FontBold = value;
        }

        public void SetForeColor(Color color) {
            Context.ForeColor = color;
        }

        public void ZoomFit(Drawing drawing, float width, float height) {
            if (drawing == null)
                return;

            // The target's matrix is cleared so its bounds come out in its own units; this reset
            // stays even when the fit below bails out.
            drawing.Matrix = Matrix4.Identity;

            Bounds3 bound = drawing.GetBounds();
            float cx = width / bound.Size.X;
            float cy = height / bound.Size.Y;
            float c = Math.Min(cx, cy);
            // Empty or zero-size bounds make c NaN or infinite; the method then returns and leaves
            // this context matrix unchanged.
            if (float.IsNaN(c) || float.IsInfinity(c) || c <= 0)
                return;
            ClearMatrix();
            Scale(c);
            // The translations act on vertices before the scale: v → (v − min + centering)·c.
            Translate(-bound.Minimum.X, -bound.Minimum.Y, 0);
            // Example: a 800×400 area with 100×100 bounds gives c = min(8, 4) = 4, so the X shift
            // is (200 − 100)/2 = 50, X maps to 200–600 and Y fills 0–400.
            Translate((width / c - bound.Size.X) / 2, (height / c - bound.Size.Y) / 2, 0);
        }
    }
}
