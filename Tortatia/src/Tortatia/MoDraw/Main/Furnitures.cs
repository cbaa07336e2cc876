/*
 * Places furniture in the room plan as 2D objects backed by 3D meshes. Furniture picks its model
 * by index from the Furnitures list and loads and caches that mesh lazily in CreateMesh. It draws
 * the mesh either directly into the plan or as a reusable named block in 3D output. Furnitures is
 * a shared list whose entries are loaded from embedded resources, and FurnitureDescription pairs
 * each entry's label, icon and mesh.
 */
using System.Windows.Forms;
using Foundation.Drawing3D;
using Utils.Core;
using Utils.Core3D;
using Utils.UI;

namespace Tortatia.MoDraw.Main
{
    public class Furniture : Foundation.Canvas.Object2D
    {
        /// <summary>
        /// Index into Furnitures.Instance.Items, so it must be in range there; the default of 0
        /// refers to the first entry.
        /// </summary>
        public int FurnitureID;
        /// <summary>
        /// Cache filled by CreateMesh and cleared when a different furniture is chosen.
        /// </summary>
        private Mesh mesh;

        public override bool Attach(Foundation.Canvas.LinkedPoint point, float x, float y)
        {
            return Foundation.Canvas.LinkedPoint.IsAttached(this, x, y, point);
        }

        public override void BeforePaint(Foundation.Canvas.IGraphics2D drawer)
        {
            CorrectPositions();
        }

        public void CorrectPositions()
        {
            // Snapping to the walls happens only while the object is being moved, so a placed item
            // keeps its position on repaint.
            if (IsMoving == false)
                return;

            Foundation.Canvas.ObjectGlue Glue = new Foundation.Canvas.ObjectGlue(this);

            foreach (var wall in MoDrawMain.Instance.Project.CurrentRoom.Walls)
            {
                Glue.GlueTo(wall, 3);
            }
        }

        public override void Paint(Foundation.Canvas.IGraphics2D drawer)
        {
            // The mesh is rendered at the local origin with no rotation into this wrapper around
            // the 2D drawer, and DrawTop is then called to output it.
            OrthoGraphics3D draw = new OrthoGraphics3D(drawer);

            RenderDirect(draw, 0, 0, 0);

            draw.DrawTop();
        }

        public override void Render(IDrawer3D drawer)
        {
            Render(drawer, X, Y, Angle);
        }

        public override DialogResult ShowProperties()
        {
            ImageChooserForm chooser = new ImageChooserForm();

            chooser.SetTitle(Foundation.Globalization.GetText("Furnitures"));

            foreach (FurnitureDescription item in Furnitures.Instance.Items)
            {
                chooser.AddItem(item.Image, item.Text);
            }
            chooser.SelectItem(FurnitureID);

            if (chooser.ShowDialog() != DialogResult.OK)
                return DialogResult.Cancel;

            FurnitureID = chooser.SelectedItem;
            // Clearing the cache makes the next CreateMesh load the newly chosen mesh and
            // recompute Width and Height.
            mesh = null;

            return DialogResult.OK;
        }

        private Mesh CreateMesh()
        {
            if (mesh != null)
                return mesh;

            mesh = Furnitures.Instance.Items[FurnitureID].Mesh;

            Size3D size = mesh.GetSize3D();

            // The plan shows the mesh from the top: its depth (y extent) is the plan height.
            Width = size.Width;
            Height = size.Depth;

            return mesh;
        }

        private void Render(IDrawer3D drawer, float x, float y, float angle)
        {
            // Block names depend only on the ID, so ID 0 gives Furniture.0. All items of one type
            // therefore share one block, and each instance is inserted at its own X, Y and Angle.
            string blockName = string.Format("Furniture.{0}", FurnitureID);

            drawer.CreateBlock(blockName, delegate (IDrawer3D d)
            {
                Mesh mesh = CreateMesh();
                mesh.Render(d);
            });

            drawer.Save();
            drawer.SetOrigin(x, y, 0, 0, 0, angle);
            drawer.InsertBlock(blockName);
            drawer.Restore();
        }

        private void RenderDirect(IDrawer3D drawer, float x, float y, float angle)
        {
            drawer.Save();
            drawer.SetOrigin(x, y, 0, 0, 0, angle);
            Mesh mesh = CreateMesh();
            mesh.Render(drawer);
            drawer.Restore();
        }
    }

    public class FurnitureDescription
    {
        public System.Drawing.Image Image;
        public Mesh Mesh;
        public string Text;

        public FurnitureDescription(string Text, System.Drawing.Image Image, Mesh Mesh)
        {
            this.Text = Text;
            this.Image = Image;
            this.Mesh = Mesh;
        }
    }

    public sealed class Furnitures
    {
        /// <summary>
        /// Created once by the static initializer, which loads the chair mesh from resource bytes
        /// before the list is first used.
        /// </summary>
        public static readonly Furnitures Instance = new Furnitures();

        public GenericCollection<FurnitureDescription> Items = new GenericCollection<FurnitureDescription>();

        public Furnitures()
        {
            // Create Furnitures
            Items.Add(new FurnitureDescription("Chair", MoDrawResources.IconChair, MoDraw3DImporter.Instance.Load(new System.IO.MemoryStream(MoDrawResources.Chair))));
        }
    }
}
