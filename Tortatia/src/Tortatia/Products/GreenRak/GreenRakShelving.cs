/*
 * Defines the light-duty rack shelving product. It registers itself and its shelf types, lists the
 * sizes and shelf kinds a user may pick, and produces a carriage's bill of materials, 2D
 * elevations and 3D rendering. Each output path builds a fresh frame product from the carriage's
 * depth, height and color through CreateFrame. Shelves come from each section's group shelf plus
 * an optional top shelf, whose type GetTopShelfType chooses. Initialize maps the shelf ids used
 * here to their classes.
 */
using Tortatia.MoDesigner;
using Tortatia.MoDesigner.Products;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using System.Linq;
using Utils.Core;
using Foundation.Canvas;
using System.Drawing;
using Foundation.Drawing3D;
using static Tortatia.Products.Shared.Choices;
using static Tortatia.MoMoney.Material;

namespace Tortatia.Products.GreenRak
{
    public class GreenRakShelving : AbstractShelving
    {
        public const string Id = "GreenRak";

        /// <summary>
        /// Default option values for every new instance: top shelf and panels on, welded frames and
        /// closed back off.
        /// </summary>
        public GreenRakShelving()
        {
            SetOption("TopShelf", true);
            SetOption("Panels", true);
            SetOption("WeldedFrames", false);
            SetOption("ClosedBack", false);
        }

        /// <summary>
        /// Pushes the system's shelving color as the quote's default for the parts added here and
        /// pops it at the end, so the push and pop must stay paired. The frame is calculated once
        /// up front and once more per section, so a carriage with three sections adds four frames
        /// to the quote.
        /// </summary>
        public override void Calculate(BOM quote, Carriage carriage)
        {
            string color = carriage.System.GetShelvingColor();
            quote.PushDefaultColor(color);
            ProductRef Frame = CreateFrame(carriage);
            Frame.Calculate(quote);

            foreach (Section section in carriage.Sections)
            {
                Frame.Calculate(quote);
            }
            quote.PopDefaultColor();
        }

        /// <summary>
        /// Shift along the carriage that Render applies before anything is drawn; GreenRak2Shelving
        /// overrides it to 0.
        /// </summary>
        public override float GetShelvingCarriageOffset()
        {
            return 0.25f;
        }

        /// <summary>
        /// Turns on the system's column setting whenever this shelving configures a system.
        /// </summary>
        public override void Configure(GenericSystem system)
        {
            system.Column.Value = true;
        }

        public override string Description()
        {
            return "Light-Duty Racking";
        }

        /// <summary>
        /// Draws one section's elevation: its group shelf, the top shelf when the section has one,
        /// and last the frame, wrapped in Save/Restore so any transform set while drawing the frame
        /// does not reach later drawing.
        /// </summary>
        public override void DrawFront(IGraphics2D drawer, ElevationContext context)
        {
            Section section = context.Section;
            GroupShelf grShGrShelf = section.GetGroupShelf();
            BaseSystem baseSystem = context.GetSystem() as BaseSystem;
            ProductRef Frame = CreateFrame(section.Carriage);
            grShGrShelf.DrawElevationB(drawer, baseSystem, 0, 0, section, Shelf.ShelfSide.Left, true);
            if (Section.HasTop(section))
            {
                Shelf TopShelf = GetTopShelf(section);
                TopShelf?.DrawFront(drawer, 0, 0, section, Shelf.ShelfSide.Left);
            }
            drawer.Save();
            Frame.DrawFront(new MoDesignerDrawer2D(drawer));
            drawer.Restore();
        }

        /// <summary>
        /// Shelves are drawn shifted 1.125 right inside their own Save/Restore; frames start 1.00
        /// left of the origin, and the second frame is drawn section.Height further along, so the
        /// two frames bracket the section.
        /// </summary>
        public override void DrawSide(IGraphics2D drawer, ElevationContext context)
        {
            Section section = context.Section;
            GroupShelf grShGrShelf = section.GetGroupShelf();
            ProductRef Frame = CreateFrame(section.Carriage);
            drawer.Save();
            drawer.Translate(1.125f, 0);
            grShGrShelf.DrawSide(drawer, context, 0, 0);
            if (Section.HasTop(section))
            {
                Shelf TopShelf = GetTopShelf(section);
                TopShelf?.DrawSide(drawer, 0, 0, context, false);
            }
            drawer.Restore();
            drawer.Save();
            drawer.Translate(-1.00f, 0);
            Frame.DrawSide(new MoDesignerDrawer2D(drawer));
            drawer.Translate(section.Height, 0);
            Frame.DrawSide(new MoDesignerDrawer2D(drawer));
            drawer.Restore();
        }

        public override GenericCollection<float> GetAvailableDepths()
        {
            return new GenericCollection<float>()
            {
                42,
                48
            };
        }

        /// <summary>
        /// Heights come from GenericService.GetFloats with 72 and 240 as bounds and 3 as the third
        /// argument; GreenRak2Shelving lowers the upper bound to 216.
        /// </summary>
        public override GenericCollection<float> GetAvailableHeights()
        {
            GenericCollection<float> Heights = new GenericCollection<float>();
            Heights.AddRange(GenericService.GetFloats(72, 240, 3));
            return Heights;
        }

        public override IEnumerable<Shelf> GetAvailableShelfs()
        {
            yield return Shelf.NewShelf("GREENRAK.SHELF.BOXBEAM");
            yield return Shelf.NewShelf("GREENRAK.SHELF.STEPBEAM");
        }

        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            return new GenericCollection<ShelfSupportOption>()
            {
                ShelfSupportOption.GreenRakDefault()
            };
        }

        public override GenericCollection<float> GetAvailableWidths()
        {
            return new GenericCollection<float>()
            {
                50.25f,
                98.25f
            };
        }

        public override string GetCenterToCenter(float value)
        {
            return GetCenterToCenterText(value);
        }

        public override string GetImageLink()
        {
            return "Tortatia/Resources/Shelving/GreenRak.png";
        }

        public override string GetName()
        {
            return Id;
        }

        /// <summary>
        /// Places the top shelf at the section's shelving height less its own thickness and the
        /// base spacing, so a height of 96 with a 3-thick step beam gives 93 minus the spacing. A
        /// null section or missing height counts as 0, and GetTopShelfType picks the type.
        /// </summary>
        public override Shelf GetTopShelf(Section section)
        {
            Shelf shelf = Shelf.NewShelf(GetTopShelfType(section), true);
            shelf.Position = (section?.ShelvingHeight?.Value ?? 0) - shelf.Thickness - GetShelfsBaseSpacing();
            shelf.Configure(section);
            shelf.SetSystemDefaultOptions();
            return shelf;
        }

        /// <summary>
        /// Hides the base Initialize rather than overriding it, so it runs only when called on this
        /// class; it registers the shelving under Id and maps each of the three shelf ids to its
        /// class.
        /// </summary>
        public static new void Initialize()
        {
            AbstractShelving.RegisterShelving(Id, new GreenRakShelving());
            AbstractShelf.Register("GREENRAK.SHELF.LIGHTDUTYBEAM", typeof(GreenRakLightDutyBeamShelf));
            AbstractShelf.Register("GREENRAK.SHELF.STEPBEAM", typeof(GreenRakStepBeamShelf));
            AbstractShelf.Register("GREENRAK.SHELF.BOXBEAM", typeof(GreenRakBoxBeamShelf));
        }

        /// <summary>
        /// Translates by the carriage offset and -1 across and draws a frame. Then, for each
        /// section, it configures and renders the group shelf's shelves and the top shelf, steps
        /// along by the section height and draws the next frame, so frames fall between sections.
        /// </summary>
        public override void Render(IDrawer3D drawer, Carriage carriage)
        {
            ProductRef Frame = CreateFrame(carriage);
            MoDesignerDrawer3D MoDesignerDrawer3D = new MoDesignerDrawer3D(drawer);
            drawer.Save();
            drawer.Translate(GetShelvingCarriageOffset(), -1, 0);
            Frame.DrawThreeD(MoDesignerDrawer3D);
            foreach (Section section in carriage.Sections)
            {
                GroupShelf groupShelf = section.GetGroupShelf();
                groupShelf.ConfigureShelfs(section);
                foreach (Shelf shelf in groupShelf.GetAllShelfs())
                {
                    shelf.Render(drawer);
                }
                if (Section.HasTop(section))
                {
                    Shelf TopShelf = GetTopShelf(section);
                    TopShelf?.Render(drawer, section);
                }
                drawer.Translate(0, section.Height, 0);
                Frame.DrawThreeD(MoDesignerDrawer3D);
            }
            drawer.Restore();
        }

        /// <summary>
        /// Sets the frame's Width to the carriage's shelf depth and its Height to the shelving
        /// height; the color is passed wrapped in double quotes.
        /// </summary>
        private static ProductRef CreateFrame(Carriage carriage)
        {
            string color = carriage.GetShelvingColor();
            ProductRef frame = MoDesignerLibrary.CreateProduct("GreenRak.Frame");
            frame.InitializeDefaultProperties();
            frame.SetProperty("Width", carriage.ShelfDepth.Value);
            frame.SetProperty("Height", carriage.ShelvingHeight.Value);
            frame.SetProperty("Color", "\"" + color + "\"");
            return frame;
        }

        /// <summary>
        /// Matches the top shelf to the section's shelves. Only box beams gives a box-beam top and
        /// only step beams a step-beam top; a mix of both, neither, or a null section falls back to
        /// the light-duty beam.
        /// </summary>
        private static string GetTopShelfType(Section section)
        {
            if (section == null)
            {
                return "GREENRAK.SHELF.LIGHTDUTYBEAM";
            }

            List<string> ShelfTypes = section.GetGroupShelf().GetShelfs().Select(x => x.ShelfType).Distinct().ToList();

            bool HasBoxBeam = ShelfTypes.Contains("GREENRAK.SHELF.BOXBEAM");
            bool HasStepBeam = ShelfTypes.Contains("GREENRAK.SHELF.STEPBEAM");

            if (HasBoxBeam && !HasStepBeam)
            {
                return "GREENRAK.SHELF.BOXBEAM";
            }
            if (HasStepBeam && !HasBoxBeam)
            {
                return "GREENRAK.SHELF.STEPBEAM";
            }

            return "GREENRAK.SHELF.LIGHTDUTYBEAM";
        }
    }
}
