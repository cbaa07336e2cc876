/*
 * Models one row of a shelving system, either an aisle with no carriages or a list of carriages,
 * and draws it in plan with its width dimension and selection highlight. Adding carriages or
 * attaching a system passes the system reference to every carriage. AdjustPositions then trims or
 * clones carriages to fit the system's rules and stacks them vertically. Drawing reads System for
 * the zone, the aisle floor and the dimension, so a system must be attached first. For aisles,
 * changing the width dimension opens a dialog that writes back to Width.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Foundation;
using Foundation.Canvas;
using Utils.AddIns;
using Utils.Core;
using Utils.Serializer;
using Utils.UI;

namespace Tortatia.Products.Shared
{
    public class Row : BaseObject
    {
        public float Height;
        public bool IsSelected;
        public bool ShowWoodFloor;

        /// <summary>
        /// Not serialized; it is set through SetParent, which also passes it to every carriage.
        /// </summary>
        [ExcludeField]
        public GenericSystem System;

        /// <summary>
        /// Used as the row's extent only when it is an aisle; carriage rows take their width from
        /// GetSize.
        /// </summary>
        public float Width;
        public GenericCollection<Carriage> Carriages = new GenericCollection<Carriage>();
        public Foundation.Canvas.Rectangle Zone = new Foundation.Canvas.Rectangle();

        #region Properties

        /// <summary>
        /// An aisle is sized by Width, and its floor is drawn only when ShowWoodFloor is set.
        /// </summary>
        public bool IsAisle => Carriages.Count == 0;

        #endregion

        public void Add(Carriage carriage)
        {
            Carriages.Add(carriage);
            UpdateParent();
            AdjustPositions();
        }

        /// <summary>
        /// Does nothing without a system or a carriage. A system without multiple carriages per
        /// row, or a mobile non-tandem first carriage, trims the row to one carriage. A mobile
        /// tandem first carriage forces exactly two carriages side by side. Carriages are then
        /// stacked so none starts above the previous one's bottom.
        /// </summary>
        public void AdjustPositions()
        {
            IRows rows = System;
            if (rows == null)
                return;
            var carriage = Carriages.First;
            if (carriage == null)
                return;
            if (!rows.HasMultipleCarriagesPerRow())
                MakeUniqueCarriage();
            if (carriage.IsMobile && !carriage.IsTandem)
                MakeUniqueCarriage();
            if (carriage.IsMobile && carriage.IsTandem)
                MakeTandemCarriage();
            ConfigureCarriagesPosition();
        }

        public void ClearSelection()
        {
            IsSelected = false;
            foreach (var carriage in Carriages)
                carriage.ClearSelection();
        }

        public void Configure()
        {
            AdjustPositions();
            ConfigureTandem();
        }

        /// <summary>
        /// Returns null for a null carriage. The new row has no system, so Add adjusts nothing
        /// until SetParent and Configure run.
        /// </summary>
        public static Row CreateFromCarriage(Carriage carriage)
        {
            if (carriage == null)
                return null;
            var row = new Row();
            row.Add(carriage);
            return row;
        }

        public void Draw(IGraphics2D drawer, float x, float y)
        {
            // If the drawer declines the buffer for this row, nothing is drawn.
            if (!drawer.BeginBuffer(this))
                return;
            InitializeDimWidthHandler();
            DrawRow(drawer, x, y);
            // The zone is set before the dimension, which is placed 3 units above the zone's
            // bottom edge.
            ConfigureZone(x, y);
            DrawDimension(drawer, x, Zone.Y + Zone.Height - 3.0f);
            // Drawn last so the translucent fill lies over the row.
            DrawSelected(drawer, x, y);
            drawer.EndBuffer();
        }

        public void DrawSelected(IGraphics2D drawer, float x, float y)
        {
            // The highlight appears on screen only, as translucent cyan over the whole zone.
            if (drawer.IsPrinter || !IsSelected)
                return;
            drawer.SetBackGround(Color.FromArgb(60, 0, 255, 255));
            drawer.FillRectangle(Zone.X, Zone.Y, Zone.Width, Zone.Height);
        }

        public Dimension2D GetDimensionWidth()
        {
            return AnnotationsCommand.GetRowAnnotation(this).DimWidth;
        }

        public Carriage GetFirstCarriage()
        {
            return Carriages.First;
        }
        
        public GenericCollection<Row> GetRowCollection()
        {
            return System.ManagerRows.Rows;
        }

        /// <summary>
        /// Needs System set; the position comes from the system's row collection.
        /// </summary>
        public int GetRowIndex()
        {
            return GetRowCollection().IndexOfEx(this);
        }

        public List<Carriage> GetSelectedCarriages()
        {
            return Carriages.Where(carriage => carriage.IsSelected).ToList();
        }

        /// <summary>
        /// Width is the farthest carriage right edge: carriages at offsets 0 and 40, each 40 wide,
        /// give 80. Height runs from the topmost zone Y to the lowest carriage bottom. Aisles use
        /// the Width field instead.
        /// </summary>
        public SizeF GetSize()
        {
            var w = 0f;
            var starty = float.MaxValue;
            var endy = float.MinValue;
            foreach (var carriage in Carriages)
            {
                w = Math.Max(w, carriage.OffsetX + carriage.Width);
                starty = Math.Min(starty, carriage.Zone.Y);
                endy = Math.Max(endy, carriage.Zone.Y + carriage.GetHeight());
            }
            if (IsAisle)
                w = Width;
            return new SizeF(w, endy - starty);
        }

        public bool HasCarriageSelected()
        {
            return IsSelected || Carriages.Any(carriage => carriage.IsSelected);
        }

        public void InitializeDimWidthHandler()
        {
            // Removing the handler before adding it keeps one subscription however often Draw
            // calls this.
            var dimWidth = AnnotationsCommand.GetRowAnnotation(this).DimWidth;
            dimWidth.Changed -= DimWidthChanged;
            dimWidth.Changed += DimWidthChanged;
        }

        /// <summary>
        /// A row holding both kinds answers true here and in IsMobileCarriage.
        /// </summary>
        public bool IsFixeCarriage()
        {
            return Carriages.Any(carriage => !carriage.IsMobile);
        }

        public bool IsMobileCarriage()
        {
            return Carriages.Any(carriage => carriage.IsMobile);
        }

        public bool IsTandem()
        {
            return Carriages.Any(carriage => carriage.IsTandem);
        }

        public void SelectObject(float x, float y)
        {
            // The row and its carriages hit-test independently, so one point can select both.
            IsSelected = Zone.Contains(x, y);
            foreach (var carriage in Carriages)
                carriage.SelectObject(x, y);
        }

        public void SetParent(GenericSystem system)
        {
            System = system;
            UpdateParent();
        }

        public void ShowSectionDimensions(bool show)
        {
            foreach (var carriage in Carriages)
                carriage.ShowSectionDimensions(show);
        }
        #region Private Methods

        /// <summary>
        /// Ends with exactly two carriages, then lays them side by side.
        /// </summary>
        public void MakeTandemCarriage()
        {
            SetCarriageCount(2);
            ConfigureTandem();
        }

        /// <summary>
        /// Resets the first carriage to the top and to its default length, then drops all the
        /// others.
        /// </summary>
        public void MakeUniqueCarriage()
        {
            var carriage = Carriages.First;
            if (carriage == null)
                return;
            carriage.Zone.Y = 0;
            carriage.CarriageLength.SetDefaultValue();
            DecreaseCarriageCount(1);
        }

        /// <summary>
        /// Pushes each later carriage down to at least the previous bottom: the first at Y 0 with
        /// height 10 sends a second at Y 4 to 10, while one at 15 stays.
        /// </summary>
        private void ConfigureCarriagesPosition()
        {
            var y = float.MinValue;
            foreach (var carriage in Carriages)
            {
                if (carriage != Carriages.First)
                    carriage.Zone.Y = Math.Max(carriage.Zone.Y, y);
                y = carriage.Zone.Y + carriage.Zone.Height;
            }
        }

        /// <summary>
        /// Lines carriages up left to right from offset 0, each at Y 0 with its default length. The
        /// first keeps the tandem flag and the last loses it, so a lone carriage ends with the flag
        /// false.
        /// </summary>
        private void ConfigureTandem()
        {
            if (!IsTandem())
                return;
            var offsetx = 0f;
            foreach (var carriage in Carriages)
            {
                carriage.OffsetX = offsetx;
                carriage.Zone.Y = 0;
                carriage.CarriageLength.SetDefaultValue();
                if (Carriages.First == carriage)
                    carriage.IsTandem = true;
                if (Carriages.Last == carriage)
                    carriage.IsTandem = false;
                offsetx += carriage.Width;
            }
        }

        /// <summary>
        /// Horizontal placement comes from the drawing position and row size, vertical extent from
        /// the system zone, so all rows of a system share one height.
        /// </summary>
        private void ConfigureZone(float x, float y)
        {
            var rectangle = System.GetZone();
            Zone.X = x;
            Zone.Y = rectangle.Y;
            Zone.Width = GetSize().Width;
            Zone.Height = rectangle.Height;
        }

        private void DecreaseCarriageCount(int count)
        {
            while (Carriages.Count > count)
                Carriages.Remove(Carriages.Last);
        }

        /// <summary>
        /// Only aisle rows take a typed width; a confirmed dialog replaces Width and redraws the
        /// canvas.
        /// </summary>
        private void DimWidthChanged(object sender, EventArgs e)
        {
            var form = new DimensionForm();
            if (!IsAisle)
                return;
            form.Dimension = Width;
            if (form.ShowDialog() != DialogResult.OK)
                return;
            Width = form.Dimension;
            CanvasEnvironment.Redraw(false);
            CanvasEnvironment.Redraw(false);
        }

        private void DrawAisle(IGraphics2D drawer, float x, float y)
        {
            if (ShowWoodFloor)
                System.DrawPlan_Aisle(drawer, this, x, y);
        }

        private void DrawCarriages(IGraphics2D drawer, float x, float y)
        {
            foreach (var carriage in Carriages)
            {
                // A swapped carriage is drawn against the far edge: a row 100 wide with a carriage
                // 40 wide draws it at x + 60.
                var opposite = carriage.Swap ? GetSize().Width - carriage.Width : 0;
                carriage.Draw(drawer, x + opposite, y);
            }
        }

        /// <summary>
        /// Aisles measure the whole row; carriage rows measure the first carriage's width, starting
        /// after its left space. The text sits at the midpoint and is forced right on the system's
        /// last carriage row and left on all others.
        /// </summary>
        private void DrawDimension(IGraphics2D drawer, float x, float y)
        {
            float w;
            var dimWidth = AnnotationsCommand.GetRowAnnotation(this).DimWidth;
            dimWidth.eDimension = Dimension2D.EnumDimension.Horizontal;
            if (IsAisle)
            {
                w = GetSize().Width;
                dimWidth.PtA.Create(x, y - 3.5f);
                dimWidth.PtB.Create(x + w, y - 3.5f);
                dimWidth.SetAutoDimension();
            }
            else
            {
                var firstCarriage = GetFirstCarriage();
                w = firstCarriage.GetCarriageWidth();
                dimWidth.PtA.Create(x + firstCarriage.GetLeftSpace(), y - 3.5f);
                dimWidth.PtB.Create(x + firstCarriage.GetLeftSpace() + w, y - 3.5f);
                dimWidth.SetAutoDimension();
            }
            dimWidth.PtText.Create(dimWidth.PtA.X + dimWidth.GetDimension() / 2, y + 12);
            var lastCarriageRow = System.GetLastCarriageRow();
            if (this == lastCarriageRow)
                dimWidth.ForceTextToRight();
            else
                dimWidth.ForceTextToLeft();
            dimWidth.Draw(drawer);
        }

        private void DrawRow(IGraphics2D drawer, float x, float y)
        {
            if (IsAisle)
                DrawAisle(drawer, x, y);
            else
                DrawCarriages(drawer, x, y);
        }

        /// <summary>
        /// Clones the first carriage, so at least one must already exist.
        /// </summary>
        private void IncreaseCarriageCount(int count)
        {
            while (Carriages.Count < count)
                Carriages.Add(Carriages.First.Clone());
        }

        /// <summary>
        /// Grows or shrinks to exactly count, then gives any clones the system.
        /// </summary>
        private void SetCarriageCount(int count)
        {
            IncreaseCarriageCount(count);
            DecreaseCarriageCount(count);
            UpdateParent();
        }

        /// <summary>
        /// No-op until a system is attached.
        /// </summary>
        private void UpdateParent()
        {
            if (System == null)
                return;
            foreach (var carriage in Carriages)
                carriage.SetParent(System);
        }

        #endregion
        
        /// <summary>
        /// Half of the spacing left after the panel width: spacing 2 and a panel 0.5 wide give
        /// 0.75. A panel at least as wide as the spacing gives 0.
        /// </summary>
        public float GetTandemPanelOffset()
        {
            var panelWidth = System.SpaceAroundCarriages.Value;
            var spacing = GetTandemSpacing();
            return Math.Max(0, spacing - panelWidth) / 2f;
        }

        /// <summary>
        /// Only the two wide-span shelving ids get a 2-unit gap; the others get none, so their
        /// panel offset is 0.
        /// </summary>
        public float GetTandemSpacing()
        {
            var id = System.ShelvingId;
            if (id == "4DWideSpanOld" || id == "4DWideSpan")
                return 2.0f;
            return 0f;
        }
    }
}
