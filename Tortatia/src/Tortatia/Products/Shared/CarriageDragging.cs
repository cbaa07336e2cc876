/*
 * Moves a system's selected carriages vertically during a custom drag and shifts the parent canvas
 * origin so the view follows. OnBeginCustomDrag must run first. It records each selected
 * carriage's starting Y, the parent origin and the Y of the system zone. Each OnCustomDrag call
 * then offsets every recorded carriage by the drag Y, re-lays out all rows and rebuilds the system
 * zone. Finally it resets the parent origin and moves it by the amount Calculate returns.
 */
using System;
using Math = System.Math;
using System.Windows.Forms;
using System.Drawing;
using Foundation.Canvas;
using Tortatia.Products.Shared;
using Utils.Core;
using Utils.Data;
using Utils.Windows;
namespace Tortatia.Products.Shared
{
    public class DraggedCarriage
    {
        public Carriage Carriage;
        public float InitialY;
        public DraggedCarriage(Carriage Carriage)
        {
            this.Carriage = Carriage;
            this.InitialY = Carriage.Zone.Y;
        }
    }
    public class CarriageDragging
    {
        private readonly GenericCollection<DraggedCarriage> DraggedCarriages =
            new GenericCollection<DraggedCarriage>();
        private readonly BaseSystem System;
        private float InitialZoneY;
        private PointF SystemOrigin;
        public CarriageDragging(BaseSystem System)
        {
            this.System = System;
        }
        /// <summary>
        /// Adds two terms. The first is how far the topmost dragged carriage went above the initial
        /// zone top, which is zero or negative. The second is how far the zone grew downward, which
        /// is zero or positive. Example: InitZoneY 100, NewCarriageY 80, NewZoneY 100 gives -20 + 0
        /// = -20. NewCarriageY 120, NewZoneY 130 gives 0 + 30 = 30.
        /// </summary>
        public static float Calculate(float InitZoneY, float NewCarriageY, float NewZoneY)
        {
            return (Math.Min(NewCarriageY - InitZoneY, 0) + Math.Max(NewZoneY - InitZoneY, 0));
        }

        public void OnBeginCustomDrag(float X, float Y)
        {
            // Drops carriages left over from a previous drag before the new selection is recorded.
            DraggedCarriages.Clear();
            if (System.GetBoolean("CarriageDraggable"))
            {
                foreach (Carriage carriage in System.ManagerRows.GetSelectedCarriages())
                {
                    DraggedCarriages.Add(new DraggedCarriage(carriage));
                }
                SystemOrigin = System.GetParent().GetOrigin();
                InitialZoneY = GenericService.Get(System.GetZone()).Y;
            }
        }
        public void OnCustomDrag(float X, float Y, MouseButtons Buttons)
        {
            // OnBeginCustomDrag stored no origin nor zone Y for a system whose carriages do not drag.
            if (!System.GetBoolean("CarriageDraggable"))
            {
                return;
            }
            var minimumY = float.MaxValue;
            foreach (DraggedCarriage draggedCarriage in DraggedCarriages)
            {
                draggedCarriage.Carriage.Zone.Y = MathService.FixValue(draggedCarriage.InitialY + Y, 3);
            }
            foreach (Row row in System.ManagerRows.Rows)
            {
                row.AdjustPositions();
            }
            System.InitializeZone();
            foreach (DraggedCarriage draggedCarriage in DraggedCarriages)
            {
                // Reads carriage zones after InitializeZone to find the topmost Y. If nothing was
                // selected this stays float.MaxValue, which makes Calculate's first term 0.
                minimumY = Math.Min(System.GetCarriageZone(draggedCarriage.Carriage).Y, minimumY);
            }
            // Restores the origin saved at drag start first, so the offset below is applied
            // relative to it rather than piling up on every mouse move.
            System.GetParent().SetOrigin(SystemOrigin);
            System.GetParent().SetOrigin(System.GetParent().GetAbsolutePoint(0,
                Calculate(InitialZoneY, minimumY, GenericService.Get(System.GetZone()).Y)));
        }
    }
}
