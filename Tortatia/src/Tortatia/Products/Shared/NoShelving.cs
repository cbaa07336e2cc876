/*
 * Stands in as the shelving choice when a carriage carries no shelving of its own. Elevations show
 * dashed outlines, and the layout view shows dashed section boxes with an optional rotated
 * "EXISTING SHELVING" label. The 3D view draws a plain four-post frame, except on SmartSpace
 * systems. The width, height and depth lists come from two sources: which client is running picks
 * the contents, and InitializeSystem switches the active lists between the default set and the
 * RackNRoll16 set.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoClient;
using System.Collections.Generic;
using System.Linq;
using Utils.Core;

namespace Tortatia.Products.Shared
{
    public class NoShelving : AbstractShelving
    {
        public const string Name = "";

        /// <summary>
        /// Per-client size lists built once in the constructor; the unprefixed Depths, Heights and
        /// Widths below are set to one of these or to the RackNRoll lists.
        /// </summary>
        protected GenericCollection<float> DefaultDepths;
        protected GenericCollection<float> DefaultHeights;
        protected GenericCollection<float> DefaultWidths;
        protected GenericCollection<float> Depths;
        protected GenericCollection<float> Heights;
        protected GenericCollection<float> Widths;

        /// <summary>
        /// Used in place of the defaults only while the system's core name is RackNRoll16.
        /// </summary>
        protected GenericCollection<float> RackNRollHeights;
        protected GenericCollection<float> RackNRollDepths;

        /// <summary>
        /// Depths must be built before InitializeRackNRoll16, which copies DefaultDepths for
        /// non-Tortatia clients; reordering would copy an empty or null list.
        /// </summary>
        public NoShelving()
        {
            this.InitializeDefaultWidths();
            this.InitializeDefaultDepths();
            this.InitializeDefaultHeights();
            this.InitializeRackNRoll16();
            this.SetDefaultValues();
        }

        public override string Description()
        {
            return "No Shelving / Racking Included";
        }

        /// <summary>
        /// Outlines the full carriage width by the section's shelving height, dashed; Save and
        /// Restore keep the dash mode from carrying over to later drawing.
        /// </summary>
        public override void DrawFront(IGraphics2D drawer, ElevationContext context)
        {
            var section = context.Section;
            var carriage = section.Carriage;

            drawer.Save();
            drawer.SetDashMode(true);
            drawer.DrawRectangle(
                0,
                0,
                carriage.GetCarriageWidth(),
                section.ShelvingHeight.Value);
            drawer.Restore();
        }

        public override void DrawLayout(IGraphics2D drawer, Carriage carriage)
        {
            this.DrawLayoutCarriage(drawer, carriage);
            this.DrawLayoutExistingShelving(drawer, carriage);
        }

        /// <summary>
        /// Like DrawFront, but the horizontal extent is the section's Height rather than the
        /// carriage width.
        /// </summary>
        public override void DrawSide(IGraphics2D drawer, ElevationContext context)
        {
            var section = context.Section;

            drawer.Save();
            drawer.SetDashMode(true);
            drawer.DrawRectangle(
               0,
               0,
               section.Height,
               section.ShelvingHeight.Value);
            drawer.Restore();
        }

        public override GenericCollection<float> GetAvailableDepths()
        {
            return this.Depths;
        }

        public override GenericCollection<float> GetAvailableHeights()
        {
            return this.Heights;
        }

        /// <summary>
        /// Offers exactly one shelf, the "NOSHELF" entry.
        /// </summary>
        public override IEnumerable<Shelf> GetAvailableShelfs()
        {
            yield return Shelf.NewShelf("NOSHELF");
        }

        public override GenericCollection<float> GetAvailableWidths()
        {
            return this.Widths;
        }

        public override string GetName()
        {
            return Name;
        }

        public static void Initialize()
        {
            RegisterShelving("", new NoShelving());
        }

        /// <summary>
        /// The base call runs first; a null system then leaves whichever lists were active
        /// untouched.
        /// </summary>
        public override void InitializeSystem(BaseSystem system)
        {
            base.InitializeSystem(system);

            if (system == null)
                return;

            if (system.GetCoreName() == "RackNRoll16")
            {
                this.SetRackNRollValues();
            }
            else
            {
                this.SetDefaultValues();
            }
        }

        /// <summary>
        /// On a double-faced carriage the width is split evenly between the two faces, so a 48-unit
        /// carriage gives 24 and 24; a single face gets the whole 48 on side A and 0 on side B.
        /// </summary>
        public override void Render(IDrawer3D drawer, Carriage carriage)
        {
            if (carriage.System.GetCoreName() == "SmartSpace")
            {
                return;
            }

            float shelvingWidthA;
            float shelvingWidthB;
            if (carriage.IsDoubleFace)
            {
                shelvingWidthA = carriage.GetCarriageWidth() / 2.0f;
                shelvingWidthB = carriage.GetCarriageWidth() / 2.0f;
            }
            else
            {
                shelvingWidthA = carriage.GetCarriageWidth();
                shelvingWidthB = 0f;
            }

            // Each section height is widened to double for the frame's Sections list, and tiers
            // come from the system's default option.
            var shelf = new Tortatia.Products.Imaginary.Shelving4Posts()
            {
                PostWidth = 2,
                ShelvingWidthA = shelvingWidthA,
                ShelvingWidthB = shelvingWidthB,
                FlueSpacer = 0,
                Sections = new List<double>(carriage.Sections.Select(x => (double)x.Height)),
                Tiers = carriage.System.DefaultOption.Tiers,
                ShelvingHeight = carriage.ShelvingHeight.Value
            };
            shelf.Render(drawer);
        }

        public override string ToString()
        {
            return "No Shelving";
        }

        /// <summary>
        /// Section boxes are drawn whether or not the label is shown; only the label depends on
        /// ShowExistingShelving.
        /// </summary>
        private void DrawLayoutExistingShelving(IGraphics2D drawer, Carriage carriage)
        {
            this.DrawLayoutSections(drawer, carriage);
            if (!carriage.NoShelvingOption.Value.ShowExistingShelving)
            {
                return;
            }

            // Translating to the carriage centre before rotating 90 degrees puts the text origin
            // at the centre and turns the label to run along the carriage.
            var matrix = new Matrix3x3();
            matrix.Translate(carriage.Width / 2.0f, carriage.GetHeight() / 2.0f);
            matrix.Rotate(90.0f);
            drawer.Save();
            drawer.MultipleMatrix(matrix);
            drawer.TextHeight = 4.0f;
            drawer.IsTextRotated = true;
            drawer.DrawText(0.0f, 0.0f, Globalization.GetText("EXISTING SHELVING"), false);
            drawer.IsTextRotated = false;
            drawer.Restore();
        }

        /// <summary>
        /// Draws one section at the current origin; the caller supplies the offset. The label is
        /// inset by 2 units and then placed at half its measured width and height from there.
        /// </summary>
        private void DrawLayoutSection(IGraphics2D drawer, Section section)
        {
            drawer.Save();
            drawer.SetDashMode(true);
            drawer.DrawRectangle(0.0f, 0.0f, section.Carriage.GetCarriageWidth(), section.Height);
            drawer.TextHeight = 5;
            var sectionText = GetCenterToCenterText(section.Height);
            var textSize = drawer.GetTextSize(sectionText);
            drawer.Translate(2.0f, 2.0f);
            drawer.DrawText(textSize.Width / 2.0f, textSize.Height / 2.0f, sectionText, false);
            drawer.Restore();
        }

        /// <summary>
        /// The outer Save and Restore undo the running translation, so the caller's origin is
        /// unchanged. Each section is drawn at the origin, then the origin moves down by that
        /// section's height: with heights 36 and 48, the second box starts at 36.
        /// </summary>
        private void DrawLayoutSections(IGraphics2D drawer, Carriage carriage)
        {
            drawer.Save();
            foreach (var section in carriage.Sections)
            {
                this.DrawLayoutSection(drawer, section);
                drawer.Translate(0, section.Height);
            }
            drawer.Restore();
        }

        public void InitializeDefaultDepths()
        {
            this.DefaultDepths = new GenericCollection<float>();
            // Tortatia clients get every whole depth from 8 to 36 in steps of 1; others get a fixed
            // list.
            if (MoClientAccess.IsTortatia())
            {
                this.DefaultDepths.AddRange(GenericService.GetFloats(8, 36, 1));
            }
            else
            {
                this.DefaultDepths.Add(8);
                this.DefaultDepths.Add(9);
                this.DefaultDepths.Add(10);
                this.DefaultDepths.Add(12);
                this.DefaultDepths.Add(13);
                this.DefaultDepths.Add(15);
                this.DefaultDepths.Add(16);
                this.DefaultDepths.Add(18);
                this.DefaultDepths.Add(20);
                this.DefaultDepths.Add(24);
            }
        }

        private void InitializeDefaultHeights()
        {
            // Left empty, so outside RackNRoll16 GetAvailableHeights returns an empty list.
            this.DefaultHeights = new GenericCollection<float>();
        }

        /// <summary>
        /// Tortatia clients get widths from 30 to 144 in steps of 0.125, copied into a new
        /// collection. Other clients get a fixed list of ten widths.
        /// </summary>
        public void InitializeDefaultWidths()
        {
            if (MoClientAccess.IsTortatia())
            {
                var widths = new GenericCollection<float>();
                foreach (var width in GenericService.GetFloats(30f, 144f, 0.125f))
                {
                    widths.Add(width);
                }
                this.DefaultWidths = widths;
            }
            else
            {
                this.DefaultWidths = new GenericCollection<float>()
                {
                    24.0f, 30.0f, 36.0f, 39.375f,
                    42.0f, 48.0f, 54.0f,
                    60.0f, 66.0f, 72.0f
                };
            }
        }

        /// <summary>
        /// Heights run from 60 to 240 in steps of 1 for every client. Depths for non-Tortatia
        /// clients are copied from DefaultDepths, which therefore has to be filled first.
        /// </summary>
        private void InitializeRackNRoll16()
        {
            this.RackNRollHeights = new GenericCollection<float>();
            foreach (var height in GenericService.GetFloats(60f, 240f, 1f))
            {
                this.RackNRollHeights.Add(height);
            }

            this.RackNRollDepths = new GenericCollection<float>();
            if (MoClientAccess.IsTortatia())
            {
                this.RackNRollDepths.AddRange(GenericService.GetFloats(8, 60, 1));
            }
            else
            {
                this.RackNRollDepths.AddRange(this.DefaultDepths);
            }
        }

        /// <summary>
        /// Assigns the default lists themselves as the active ones rather than building new
        /// collections.
        /// </summary>
        public void SetDefaultValues()
        {
            this.Widths = this.DefaultWidths;
            this.Heights = this.DefaultHeights;
            this.Depths = this.DefaultDepths;
        }

        /// <summary>
        /// Widths stay on the defaults; only heights and depths switch to the RackNRoll lists.
        /// </summary>
        private void SetRackNRollValues()
        {
            this.Widths = this.DefaultWidths;
            this.Heights = this.RackNRollHeights;
            this.Depths = this.RackNRollDepths;
        }
    }
}
