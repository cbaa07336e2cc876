/*
 * Builds a frame as a composite of child products. Tiebars go at each height that
 * DalmetoFrameDescription.GetPositions returns for Height. A brace spans each gap between
 * consecutive tiebars, and two uprights stand at x = 0 and x = Width − PostWidth. Children builds
 * all three lists anew on every read, so the 2D views simply forward to fresh children. Render
 * sets the blue material and a −1.125 shift once around all of them, and Calculate adds a single
 * line for the whole frame.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using System.Collections.Generic;
using System.Linq;
using Utils.Core3D;

namespace Tortatia.Products.Dalmeto
{
    public class DalmetoFrame : IProduct
    {
        public const float PostWidth = 2.25f;

        public float Width { get; set; }

        public float Height { get; set; }

        /// <summary>
        /// Each read rebuilds every placeholder and recalculates the positions.
        /// </summary>
        public IEnumerable<IProduct> Children { get { return new List<IProduct>() { Braces, Tiebars, Uprights }; } }

        private ProductList<IProduct> Braces
        {
            get
            {
                ProductList<IProduct> list = new ProductList<IProduct>();
                IList<float> positions = TiebarsPositions;

                // The loop stops one short, so n tiebar positions yield n − 1 braces, and fewer
                // than two positions yield none. For example, positions 6, 36 and 66 give braces
                // 30 high at 6 and 36.
                for (int i = 0; i < positions.Count - 1; i++)
                {
                    DalmetoBrace brace = new DalmetoBrace()
                                            {
                                                Width = Width,
                                                Height = positions[i + 1] - positions[i],
                                                Orientation = (positions.IndexOf(positions[i]) % 2 == 0)
                                            };

                    list.Add(new PlaceHolder() { Location = new Location(0f, 0f, positions[i]), Orientation = new Axis(0f, 0f, 0f), Product = brace });
                }

                return list;
            }
        }

        /// <summary>
        /// Braces reads this once into a local, so a single pass uses one list.
        /// </summary>
        private IList<float> TiebarsPositions => DalmetoFrameDescription.GetPositions(Height);

        private ProductList<IProduct> Tiebars
        {
            get
            {
                ProductList<IProduct> tiebars = new ProductList<IProduct>();
                tiebars.AddRange(TiebarsPositions.Select((position) => new PlaceHolder()
                {
                    Location = new Location(0f, 0f, position),
                    Orientation = new Axis(0f, 0f, 0f),
                    Product = new DalmetoTiebar() { Width = Width }
                }));

                return tiebars;
            }
        }

        private ProductList<IProduct> Uprights
        {
            get
            {
                return new ProductList<IProduct>()
                                    {
                                        new PlaceHolder() { Location = new Location(0f, 0f, 0.0f), Orientation = new Axis(0f, 0f, 0f), Product = new DalmetoUpright(){Height = Height} },
                                        new PlaceHolder() { Location = new Location(Width - PostWidth, 0f, 0.0f), Orientation = new Axis(0f, 0f, 0f), Product = new DalmetoUpright(){Height = Height} },
                                    };
            }
        }

        public void DrawLayout(IGraphics2D drawer)
        {
        }

        public void DrawFront(IGraphics2D drawer)
        {
            foreach (IProduct product in Children)
                product.DrawFront(drawer);
        }

        public void DrawSide(IGraphics2D drawer)
        {
            foreach (IProduct product in Children)
                product.DrawSide(drawer);
        }

        public void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetMaterial(MoDrawMaterials.DalmetoBlue);
            // The shift is applied once to every child. Save/Restore keeps it from leaking to
            // later drawing.
            drawer.Translate(0.0, -1.125, 0.0);

            foreach (IProduct product in Children)
                product.Render(drawer);

            drawer.Restore();
        }

        public void Calculate(BOM quote)
        {
            quote.AddProduct(1, BOM.Format("CW.LFB.{0:8TH}.{1:0000_8TH}/KD", Width, Height)); //CW.LFB.{48}.{78}/KD
        }
    }
}
