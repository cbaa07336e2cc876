/*
 * A 3D object made of prebuilt meshes. When Condition holds, Draw converts the position, rotation
 * and scale strings and applies them to the drawer in that order. It then sets one material and
 * draws every mesh, all inside one Save/Restore pair.
 */
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Geometry;
using Tortatia.MoDesigner.Helpers;
using Tortatia.MoDesigner.Scripting;
using System.Collections.Generic;

namespace Tortatia.MoDesigner.Products
{
    public class ObjectElement3D : IElement3D
    {
        public string Condition { get; set; }

        public string X { get; set; }
        public string Y { get; set; }
        public string Z { get; set; }

        public string XRot { get; set; }
        public string YRot { get; set; }
        public string ZRot { get; set; }

        public string XScale { get; set; }
        public string YScale { get; set; }
        public string ZScale { get; set; }

        public List<Mesh> Meshes { get; set; }

        public string Material { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Scales default to 1 rather than 0, so an object whose scales are never set is drawn
        /// unscaled. Condition defaults to "true".
        /// </summary>
        public ObjectElement3D()
        {
            Condition = "true";

            X = "0"; Y = "0"; Z = "0";
            XRot = "0"; YRot = "0"; ZRot = "0";
            XScale = "1"; YScale = "1"; ZScale = "1";
            
            Material = "";

            Meshes = new List<Mesh>();
        }

        public void Draw(IDrawer3D drawer)
        {
            // A false Condition returns before any other conversion and before Save, so the object
            // is skipped completely.
            if (!Condition.BooleanValue())
            {
                return;
            }

            var x = X.DoubleValue();
            var y = Y.DoubleValue();
            var z = Z.DoubleValue();

            var xRot = XRot.DoubleValue();
            var yRot = YRot.DoubleValue();
            var zRot = ZRot.DoubleValue();

            var xScale = XScale.DoubleValue();
            var yScale = YScale.DoubleValue();
            var zScale = ZScale.DoubleValue();
            
            var material = Material.StringValue();

            drawer.Save();
            drawer.Translate(x, y, z);
            drawer.RotateXyz(xRot, yRot, zRot);
            drawer.Scale(xScale, yScale, zScale);
            // The material is set once, so all meshes in the list share it.
            drawer.SetMaterial(material);

            foreach(var mesh in Meshes)
            {
                drawer.DrawMesh(mesh);
            }

            drawer.Restore();
        }
    }
}
