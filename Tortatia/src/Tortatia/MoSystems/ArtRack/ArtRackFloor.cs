/*
 * Models an optional floor laid in the gaps between consecutive rails of an art rack system.
 * GetFloorLengths turns each pair of neighbouring rails into one rectangle; Calculate quotes each
 * rectangle as one product, while DrawPlan first splits it into panels. Exists gates quoting,
 * drawing and the visibility of the option controls, and Choice holds a key from the shared
 * ArtRackFloorChoices catalog. DrawSide and Render read the rails directly, so SetSystem has to
 * run before them.
 */
using System;
using System.Collections.Generic;

using Foundation.Canvas;
using Foundation.Data;
using Foundation.Drawing3D;

using static Foundation.UnitSystem;

using Utils.Core;

using ProductsNET;
using WindowsNET;

using Tortatia.MoMoney;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.ArtRack
{
    public class ArtRackFloor
    {
        protected ArtRackSystem ArtRackSystem = null;
        public Data<string> Choice = new Data<string>();
        public Data<bool> Exists = new Data<bool>();
        public Data<bool> PreGrooved = new Data<bool>();

        /// <summary>
        /// Starts hidden, not pre-grooved, with the ADJFL entry selected, then fills Choice's list
        /// from the shared catalog.
        /// </summary>
        public ArtRackFloor()
        {
            Exists.Assign(false);
            Choice.Assign("ADJFL");
            PreGrooved.Assign(false);

            UpdateChoices();
        }

        public void Calculate(BOM BOM)
        {
            if (!Exists) return;

            foreach (var floor in GetFloorLengths())
            {
                // The code is the choice name, a G when pre-grooved, then the whole gap's width
                // and height rather than the panels from GetFloors; ADJFL pre-grooved starts
                // ADJFLG/.
                string p = ProductAPI.Format("{0}{1}/{2:#}.{3:8TH}", new object[] { Choice.Value, PreGrooved.Value ? "G" : "", floor.Width, floor.Height });
                BOM.AddProduct(1, p, "", "", Material.MaterialEnum.Normal);
            }


        }

        public Window CreateWindow()
        {
            Table table = new Table();
            table.SetColumnCount(1);

            ComboBox choice = new DataComboBox<string>(Choice);
            CheckBox preGrooved = new DataCheckBox(PreGrooved, "Pre-Grooved 1/8\"");
            choice.Visible = Exists;
            preGrooved.Visible = Exists;

            table.Add(choice);
            table.Add(preGrooved);

            // Keeps both controls' visibility in step with Exists after the window is built; each
            // call subscribes another handler.
            Exists.Change += delegate (Data<bool> data)
            {
                choice.Visible = Exists;
                preGrooved.Visible = Exists;
            };

            return table;
        }

        public void DrawPlan(IGraphics2D G, bool comment)
        {
            if (!Exists) return;

            foreach (var floorField in GetFloorLengths())
            {
                foreach (var floor in floorField.GetFloors())
                {
                    floor.DrawPlan(G, comment);          
                }
            }
        }

        public void DrawSide(IGraphics2D G)
        {
            if (!Exists) return;
            ArtRackRail begin = ArtRackSystem.GetAllRails().First;
            ArtRackRail end = ArtRackSystem.GetAllRails().Last;
            G.DrawRectangle(begin.Position, 1.375, end.Position - begin.Position, 0.375, global::System.Drawing.Color.Black, global::System.Drawing.Color.Black);
        }

        /// <summary>
        /// Gap i runs from rail i's GetPosB to rail i+1's GetPosA at X 0, as wide as the system's
        /// rail width. For example, a front rail at 10 (PosB 12.5) followed by a back rail at 60
        /// (PosA 57.5) gives height 45. With fewer than two rails the list is empty. If an
        /// exception is thrown, such as when no system is set, the list returned holds only the
        /// gaps built before it.
        /// </summary>
        public List<ArtRackFloorRectangle> GetFloorLengths()
        {
            List<ArtRackFloorRectangle> rectangles = new List<ArtRackFloorRectangle>();

            try
            {
                GenericCollection<ArtRackRail> rails = ArtRackSystem.GetAllRails();

                for (int i = 0; i < rails.Count - 1; ++i)
                {
                    ArtRackRail rail1 = rails[i];
                    ArtRackRail rail2 = rails[i + 1];
                    rectangles.Add(new ArtRackFloorRectangle(0, rail1.GetPosB(), ArtRackSystem.GetRailWidth(), rail2.GetPosA() - rail1.GetPosB()));
                }
            }
            catch (Exception)
            {
            }
            return rectangles;
        }
        public void Render(IDrawer3D G3D)
        {
            if (!Exists) return;
            ArtRackRail begin = ArtRackSystem.GetAllRails().First;
            ArtRackRail end = ArtRackSystem.GetAllRails().Last;
            G3D.DrawCube(0, begin.Position, 0.875, ArtRackSystem.GetRailWidth(), end.Position - begin.Position, 0.375);
        }

        public void SetSystem(ArtRackSystem system)
        {
            ArtRackSystem = system;
        }

        private void UpdateChoices()
        {
            Choice.ClearChoices();

            foreach (var choice in ArtRackFloorChoices.Instance.Choices.Values)
            {
                Choice.AddChoice(choice.Name, choice.Description);
            }

            Choice.UpdateChoices();
        }
    }
}
