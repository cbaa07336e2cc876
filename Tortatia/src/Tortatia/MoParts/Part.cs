/*
 * Part is a base for sized parts that can add themselves to a BOM and draw themselves. It holds
 * width, depth, height and the color and install strings, and Calculate adds one line built from
 * GetProduct. Front and side views wrap the 2D graphics in an OrthoGraphics3D, pass it to the
 * virtual Render, then draw that view shifted by X,Y. The positioned Render overloads save the
 * drawer state, move the origin, call the virtual Render and restore the state, so subclasses only
 * override GetProduct and the single-argument Render.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;

namespace Tortatia.MoParts
{
    public class Part : IPart
    {
        #region Public Properties

        public float Depth { get; set; }
        public float Height { get; set; }

        public string PartColor { get; set; }
        public string PartInstall { get; set; }

        public float Width;

        #endregion

        #region Public Methods

        public virtual void Calculate(BOM BOM)
        {
            // Quantity is always one here; the product name comes from GetProduct, so subclasses
            // change what is billed by overriding that method.
            BOM.AddProduct(1, GetProduct(), PartInstall, PartColor, MaterialEnum.Normal);
        }

        public virtual void DrawFront(IGraphics2D G, float X, float Y)
        {
            OrthoGraphics3D G3D = new OrthoGraphics3D(G);
            // Render is called before the translation, so the X,Y offset moves only the 2D drawing
            // of the view and not the 3D rendering.
            Render(G3D);

            // Save and Restore keep the translation from affecting later drawing on G.
            G.Save();
            G.Translate(X, Y);
            G3D.DrawFront();
            G.Restore();
        }

        public virtual void DrawSide(IGraphics2D G, float X, float Y)
        {
            OrthoGraphics3D G3D = new OrthoGraphics3D(G);
            Render(G3D);

            G.Save();
            G.Translate(X, Y);
            G3D.DrawSide();
            G.Restore();
        }

        public virtual string GetProduct()
        {
            return "";
        }

        /// <summary>
        /// Does nothing by default; subclasses override it to draw their own geometry.
        /// </summary>
        public virtual void Render(IDrawer3D G3D)
        {
        }

        /// <summary>
        /// Virtual so that assemblies can rebuild their children after the size changes.
        /// </summary>
        public virtual void SetSize(float Width, float Depth, float Height)
        {
            this.Width = Width;
            this.Depth = Depth;
            this.Height = Height;
        }

        public void Render(IDrawer3D G3D, float X, float Y, float Z, float XRot, float YRot, float ZRot)
        {
            // Save and Restore undo the origin change, so nested assemblies can render each child
            // without changing the parent's drawer state.
            G3D.Save();
            G3D.SetOrigin(X, Y, Z, XRot, YRot, ZRot);
            Render(G3D);
            G3D.Restore();
        }

        public void Render(IDrawer3D G3D, float X, float Y, float Z)
        {
            // Same as the overload above, but it only moves the origin and does not rotate.
            G3D.Save();
            G3D.Translate(X, Y, Z);
            Render(G3D);
            G3D.Restore();
        }

        #endregion
    }
}
