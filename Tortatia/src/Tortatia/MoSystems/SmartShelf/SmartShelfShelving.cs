/*
 * Defines the SmartShelf four-post shelving type. It adds frame, bracket and closure-panel part
 * numbers to a bill of materials, offers the depth, height, width, shelf and support choices shown
 * to the user, draws front and side elevations in 2D, and renders frames, shelves, kick strips,
 * back panels, sway braces and doors in 3D. Calculate, Render and the front elevation all start
 * from FrameService.Build, which supplies frame sections positioned along the carriage. Within
 * each frame section, frames are laid side by side by depth, and an extension frame is stacked on
 * its base frame. Initialize registers the shelving under two names and maps every shelf code
 * offered by GetAvailableShelfs, plus the top-shelf codes, to a class.
 */
using ProductsNET;
using Foundation;
using System.Collections.Generic;
using static Foundation.UnitSystem;
using Foundation.Canvas;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.MoSystems.Electrical;
using Tortatia.MoSystems.SmartGlide;
using Utils.UI;
using System;
using System.Linq;
using System.Drawing;
using static Tortatia.MoMoney.Material;
using Utils.Core;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.MoSystems.SmartShelf.Parts;
using Tortatia.Products.Shared;
using Quote = MoDraw.Quote;
using Color = System.Drawing.Color;

namespace Tortatia.MoSystems.SmartShelf
{
    /// <summary>
    /// Shelving whose upright posts are PostWidth thick at each end of a frame. TwoPostWidth is
    /// subtracted from the centre-to-centre width to get the interior width, and it is the post
    /// cross-section in drawings.
    /// </summary>
    public class SmartShelfShelving : AbstractShelving
    {
        #region Members

        /// <summary>
        /// Key under which Initialize registers this shelving. GetName and ToString return it, and
        /// the static Calculate switches on it to pick the SmartShelf frame parts.
        /// </summary>
        public const String Name = "SmartShelf";

        public const float PostWidth = 0.625F;

        /// <summary>
        /// 1.25, the space two half posts take out of a section. A kick strip starts one PostWidth
        /// in and runs the section length less TwoPostWidth, so it fits between the posts.
        /// </summary>
        public const float TwoPostWidth = 2F * SmartShelfShelving.PostWidth;

        #endregion

        #region Methods

        /// <summary>
        /// Default options: everything is on except welded frames, a same-colour kick strip and
        /// textured panels.
        /// </summary>
        public SmartShelfShelving()
        {
            SetOption("TopShelf", true);
            SetOption("WeldedFrames", false);
            SetOption("Panels", true);
            SetOption("FullBackPanels", true);
            SetOption("ClosingPartitions", true);
            SetOption("Doors", true);
            SetOption("SwayBrace", true);
            SetOption("KickStrip", true);
            SetOption("Levelers", true);
            SetOption("KickStripSameColor", false);
            SetOption("TexturedPanels", false);
            SetOption("SlatPanels", true);
            SetOption("FixedOnCarriage", true);
        }

        /// <summary>
        /// Walks every frame section built from the carriage and adds its brackets and frame parts
        /// in the system's shelving colour. When the system asks for a new carriage and the
        /// carriage exists, it also adds one FRQSCH per frame, so a section with three frames adds
        /// three. Full back panels are added once for the whole carriage after the loop.
        /// </summary>
        public override void Calculate(BOM quote, Carriage carriage)
        {
            Boolean newCarriage = carriage.System.NewCarriage();
            Boolean hasCarriage = carriage.HasCarriage();
            String shelvingColor = carriage.System.GetShelvingColor();

            foreach (FrameSection frameSection in FrameService.Build(carriage))
            {
                // Passes the system's own shelving rather than this instance, so the name switch
                // in the private Calculate can choose Hybria frame parts when the system uses that
                // shelving.
                Calculate(quote, carriage.System.Shelving(), frameSection, shelvingColor);

                if (newCarriage && hasCarriage)
                {
                    quote.AddProduct(frameSection.Frames.Count, "FRQSCH");
                }
            }

            BackPanelHelper.CalculateFullBack(quote, carriage);
        }

        /// <summary>
        /// Entry point that needs no carriage. It passes a new SmartShelfShelving, so GetName
        /// returns SmartShelf and every frame gets SmartShelf part numbers.
        /// </summary>
        public static void Calculate(BOM quote, FrameSection frameSection, String color)
        {
            SmartShelfShelving.Calculate(
                quote,
                new SmartShelfShelving(),
                frameSection,
                color
            );
        }

        /// <summary>
        /// Adds QS.UB in the quantity given by the section's Bracket value once per frame section,
        /// then adds frame parts per frame according to the shelving name. A name other than Hybria
        /// or SmartShelf adds the brackets but no frame parts.
        /// </summary>
        private static void Calculate(BOM quote, AbstractShelving shelving, FrameSection frameSection, String color)
        {
            quote.AddProduct(frameSection.Bracket, "QS.UB", "", color);

            foreach (Frame frame in frameSection.Frames)
            {
                switch (shelving.GetName())
                {
                    case "Hybria":
                        CalculateHybria(quote, frame, color);
                        break;

                    case SmartShelfShelving.Name:
                        CalculateSmartShelf(quote, frame, color);
                        break;
                }
            }
        }

        public override void CalculatePanelExtra(Quote quote, float shelvingHeight)
        {
            if (!IsShelvingHeight3X(shelvingHeight))
            {
                quote.AddProduct(2, "12.500.010.01");
            }
        }

        public override ReferenceShelf CreateReferenceShelf(Section section, Shelf shelf)
        {
            return new SmartShelfReferenceShelf(section, shelf);
        }

        public override Tortatia.Products.Shared.ShelfSupport.SupportType DefaultSupportType()
        {
            return Tortatia.Products.Shared.ShelfSupport.SupportType.HOOKED;
        }

        public override String Description()
        {
            return "SmartShelf - 4-Post Hybrid";
        }

        public override void DrawFrame(IGraphics2D drawer, Carriage carriage, float x, float y)
        {
            this.DrawFrame(drawer, carriage, x, y, SmartShelfShelving.TwoPostWidth);
        }

        public override void DrawFront(IGraphics2D drawer, ElevationContext context)
        {
            // Full-depth sections and back-to-back sections have separate elevation routines. Both
            // draw from the origin and receive the carriage width.
            float carriageWidth = context.Section.Carriage.GetCarriageWidth();

            if (context.Section.IsFullDepth)
            {
                this.DrawElevationB_FullDepth(drawer, 0F, 0F, carriageWidth, context.Section);
            }
            else
            {
                this.DrawElevationB_BackToBack(drawer, 0F, 0F, carriageWidth, context.Section);
            }
        }

        /// <summary>
        /// The layers are drawn in this sequence: kick strip, shelves, top, posts, then the
        /// closure-panel note, so later layers lie over earlier ones where they overlap.
        /// </summary>
        public override void DrawSide(IGraphics2D drawer, ElevationContext context)
        {
            this.DrawSideKickStrip(drawer, context);
            DrawSideShelfs(drawer, context);
            this.DrawSideTop(drawer, context);
            DrawSideFrames(drawer, context);
            this.DrawSideClosurePanel(drawer, context);
        }

        /// <summary>
        /// The Tortatia client gets the range GenericService.GetFloats builds from 8 to 36 in steps
        /// of 1. Every other client gets a fixed list of twelve depths that skips 14, 19 and 21 to
        /// 23.
        /// </summary>
        public override GenericCollection<float> GetAvailableDepths()
        {
            GenericCollection<float> depths = new GenericCollection<float>();

            if (MoClientAccess.IsTortatia())
            {
                depths.AddRange(Utils.Core.GenericService.GetFloats(8F, 36F, 1));
            }
            else
            {
                depths.Add(8F);
                depths.Add(9F);
                depths.Add(10F);
                depths.Add(11F);
                depths.Add(12F);
                depths.Add(13F);
                depths.Add(15F);
                depths.Add(16F);
                depths.Add(17F);
                depths.Add(18F);
                depths.Add(20F);
                depths.Add(24F);
            }

            return depths;
        }

        /// <summary>
        /// Heights start at 31 and go up to and including maxHeight in whole steps. Non-Tortatia
        /// clients get 31 to 120, which is 90 values, and Tortatia gets up to 168. The ElreLor
        /// client or a developer gets up to 170 whichever client it is.
        /// </summary>
        public override GenericCollection<float> GetAvailableHeights()
        {
            GenericCollection<float> heights = new GenericCollection<float>();
            // The client check sets the cap first; the following check can only raise it to 170.
            float maxHeight = MoClientAccess.IsTortatia() ? 168F : 120F;

            if (MoClientAccess.IsElreLor || MoClientAccess.IsDeveloper())
            {
                maxHeight = 170;
            }

            for (float index = 31F; index <= maxHeight; index += 1F)
            {
                heights.Add(index);
            }

            return heights;
        }

        /// <summary>
        /// An iterator, so this.System is read each time the list is enumerated, not when the
        /// method is called. The yield order is the order the shelf types are offered in.
        /// </summary>
        public override IEnumerable<Shelf> GetAvailableShelfs()
        {
			// STANDARD + POUCH
			yield return Shelf.NewShelf("QS");
			
            // The 11 variants are offered only on TelletraMechanical and Stationary systems. A null
            // System offers none of them.
            if (SystemHasQS11(this.System))
            {
                // Each 11 variant is yielded right after its base type so the pairs stay together
                // in the list.
                yield return Shelf.NewShelf("QS11");
            }
			
			// STANDARD + SLOT
			yield return Shelf.NewShelf("QSC");

            if (SystemHasQS11(this.System))
            {
                yield return Shelf.NewShelf("QSC11");
            }
			
			// FOLD
			yield return Shelf.NewShelf("QSF");

            if (SystemHasQS11(this.System))
            {
                yield return Shelf.NewShelf("QSF11");
            }

			// SCREW
			yield return Shelf.NewShelf("QSS");

            if (SystemHasQS11(this.System))
            {
                yield return Shelf.NewShelf("QSS11");
            }

			// STANDARD + POUCH + TRAPEZOIDAL
			yield return Shelf.NewShelf("QSP");
			
            // RWS
            yield return Shelf.NewShelf("QRS");

            // The RWS family repeats the standard, slot, fold and screw pattern under QRS codes,
            // without 11 variants.
            yield return Shelf.NewShelf("QRSC");

            yield return Shelf.NewShelf("QRSF");

            yield return Shelf.NewShelf("QRSS");

            // HURRICANE
			yield return Shelf.NewShelf("QSHD");
            // Hurricane codes add HD to the standard, slot, fold and screw codes.
            yield return Shelf.NewShelf("QSCHD");
            yield return Shelf.NewShelf("QSFHD");
            yield return Shelf.NewShelf("QSSHD");

			// X-RAY
			yield return Shelf.NewShelf("QRSCX");
			yield return Shelf.NewShelf("QRSCDX");

            // 'T' SERIE
            yield return Shelf.NewShelf("QSTM4");
            // The T series steps in even sizes from 4 to 12. QSTM3 is offered only to the GaltaLor
            // client, at the end of the list.
            yield return Shelf.NewShelf("QSTM6");
            yield return Shelf.NewShelf("QSTM8");
            yield return Shelf.NewShelf("QSTM10");
            yield return Shelf.NewShelf("QSTM12");

            yield return Shelf.NewShelf("QSTP");

            yield return Shelf.NewShelf("QSTPFI");
            yield return Shelf.NewShelf("QSTPFN");
            yield return Shelf.NewShelf("QSTPFD");

            yield return Shelf.NewShelf("QSTPFBI");
            yield return Shelf.NewShelf("QSTPFBN");
            yield return Shelf.NewShelf("QSTPFBD");

            yield return Shelf.NewShelf("QS.HANG");
            yield return Shelf.NewShelf("GUNRACK");
            yield return Shelf.NewShelf("GUNRACK-LAT");

            // INDUSTRIAL DRAWERS
            yield return Shelf.NewShelf("ID165");
            // The ID165 and ID.250.100 codes map to top-shelf classes in Initialize, and ID12X and
            // ID13X map to drawer classes.
            yield return Shelf.NewShelf("ID.250.100");
            yield return Shelf.NewShelf("ID12X");
            yield return Shelf.NewShelf("ID13X");

            // TRAY DRAWERS
            yield return Shelf.NewShelf(QSTrayDrawerShelf.ID);
            // Tray drawer codes come from the classes' own ID constants, and Initialize uses the
            // same constants.
            yield return Shelf.NewShelf(QSTrayNoLockDrawerShelf.ID);
            yield return Shelf.NewShelf("QS.CBA");

            // OTHERS
            yield return Shelf.NewShelf("QS.FRSTOPS");

            // Client-specific extra, appended after all shared shelf types.
            if (MoClientAccess.IsGaltaLor)
            {
                yield return Shelf.NewShelf("QSTM3");
            }
        }

        /// <summary>
        /// Two back-to-back options (supported and hooked) and two full-depth supported options,
        /// named 18 and 20.
        /// </summary>
        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            var options = new GenericCollection<ShelfSupportOption>
            {
                ShelfSupportOption.BackToBackSupported(),
                ShelfSupportOption.BackToBackHooked(),
                ShelfSupportOption.FullDepthSupported18(),
                ShelfSupportOption.FullDepthSupported20()
            };

            return options;
        }

        /// <summary>
        /// Builds the width list offered for sections.
        /// </summary>
        public override GenericCollection<float> GetAvailableWidths()
        {
            var widths = new GenericCollection<float>();

            if (MoClientAccess.IsTortatia())
            {
                // The whole-number range 12 to 120 from GetFloats, with 39 swapped for 39.375.
                // Sort puts 39.375 back between 38 and 40, because Add appends it at the end.
                widths.AddRange(Utils.Core.GenericService.GetFloats(12F, (float)120, 1f));
                widths.Remove(39f);
                widths.Add(39.375f);
                widths.Sort();
            }
            else
            {
                widths.Add(24.0f);
                widths.Add(30.0f);
                widths.Add(36.0f);
                widths.Add(39.375f);
                widths.Add(42.0f);
                widths.Add(48.0f);

                // The && means DefaultOption is read only when SystemHasQS11 has already confirmed
                // a non-null system. 54 is added only when the default shelf type is an 11 variant
                // or QS.HANG, the same rule Validate enforces per shelf.
                if (SystemHasQS11(this.System) && HasShelfWidth54(this.System.DefaultOption.ShelfType))
                {
                    widths.Add(54.0f);
                }
            }

            return widths;
        }

        public override String GetImageLink()
        {
            return "Tortatia/Resources/Shelving/SmartShelf.png";
        }

        public override float GetInteriorSectionWidth(float width)
        {
            // Interior width is the centre-to-centre width less one full post. A 36
            // centre-to-centre width gives 34.75.
            return this.GetCCSectionWidth(width) - SmartShelfShelving.TwoPostWidth;
        }

        public override String GetName()
        {
            return SmartShelfShelving.Name;
        }

        /// <summary>
        /// Hooked supports get 1 and supported ones get 1.5 as their support value. Any other type
        /// falls back to the base shelving.
        /// </summary>
        public override Tortatia.Products.Shared.ShelfSupport GetShelfSupport(Tortatia.Products.Shared.ShelfSupport.SupportType supportType)
        {
            switch (supportType)
            {
                case ShelfSupport.SupportType.HOOKED:
                    return new ShelfSupport(ShelfSupport.SupportType.HOOKED, 1F);

                case ShelfSupport.SupportType.SUPPORTED:
                    return new ShelfSupport(ShelfSupport.SupportType.SUPPORTED, 1.5F);
            }

            return base.GetShelfSupport(supportType);
        }

        /// <summary>
        /// Joins the face letter and the support code. A single-face hooked shelf gives S + HA =
        /// SHA, and a double-face full-depth base shelf of gauge 22 gives D + FBA = DFBA.
        /// </summary>
        public static String GetSuffix(String shelfType, Tortatia.Products.Shared.Shelf shelf)
        {
            String suffixFaces = SmartShelfShelving.GetSuffixFaces(shelf);
            String suffixSupport = SmartShelfShelving.GetSuffixSupport(shelfType, shelf);

            return (suffixFaces + suffixSupport);
        }

        /// <summary>
        /// A top is required only when the section holds industrial drawers; otherwise this returns
        /// false.
        /// </summary>
        public override Boolean NeedTop(Section section)
        {
            IndustrialDrawerService drawerService = new IndustrialDrawerService();

            if (drawerService.HasIndustrialDrawers(section))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Picks the top-shelf code from the section's shelves, then builds it through the
        /// overload.
        /// </summary>
        public override Tortatia.Products.Shared.Shelf GetTopShelf(Section section)
        {
            // With no section there are no shelves to inspect, so the plain QST top is built.
            if (section == null)
                return GetTopShelf(null, "QST");

            var shelfs = section.GetGroupShelf().GetAllShelfs();
            String shelfType = "QST";

            if (shelfs.Any(x => x.IsXRay))
            {
                shelfType = "QRSCXT";
            }

            // Checked after the X-ray test, so a section with both an X-ray shelf and a QSP shelf
            // ends up with QSPT.
            if (shelfs.Any(x => x.ShelfType == "QSP"))
            {
                shelfType = "QSPT";
            }

            var glideSys = section?.Carriage.System as SmartGlideSystem;

            // A SmartGlide system overrides both choices with the type of the top shelf it
            // supplies for the section.
            if (glideSys != null)
            {
                shelfType = glideSys.GetTopShelf(section)?.ShelfType;
            }
            
            return GetTopShelf(section, shelfType);
        }

        /// <summary>
        /// The base shelving builds the shelf for the code. With industrial drawers present, the
        /// shelf's support option is stored as the custom value of its ShelfSupportOption.
        /// </summary>
        public override Tortatia.Products.Shared.Shelf GetTopShelf(Section section, String code)
        {
            Tortatia.Products.Shared.Shelf shelf = base.GetTopShelf(section, code);

            IndustrialDrawerService drawerService = new IndustrialDrawerService();

            if (drawerService.HasIndustrialDrawers(section))
            {
                shelf.ShelfSupportOption.SetCustomValue(shelf.GetShelfSupportOption());
            }

            return shelf;
        }

        /// <summary>
        /// Read by GetBaseShelf through the section's shelving, so this shelving's shelves can get
        /// the SBA and FBA base suffixes.
        /// </summary>
        public override Boolean HasQSBaseShelfSupport()
        {
            return true;
        }

        /// <summary>
        /// Registers two separate instances, one under SmartShelf and one under SmartShelfMetric,
        /// then maps each shelf code to its class.
        /// </summary>
        public static void Initialize()
        {
            AbstractShelving.RegisterShelving(SmartShelfShelving.Name, new SmartShelfShelving());
            AbstractShelving.RegisterShelving("SmartShelfMetric", new SmartShelfShelving());

            // STANDARD + POUCH
            AbstractShelf.Register("QS", typeof(QSSmartShelfShelf));
            AbstractShelf.Register("QS11", typeof(QS11SmartShelfShelf));

            // STANDARD + SLOT
            AbstractShelf.Register("QSC", typeof(QSCSmartShelfShelf));
            AbstractShelf.Register("QSC11", typeof(QSC11SmartShelfShelf));

            // FOLD
            AbstractShelf.Register("QSF", typeof(QSFSmartShelfShelf));
            AbstractShelf.Register("QSF11", typeof(QSF11SmartShelfShelf));

            // SCREW
            AbstractShelf.Register("QSS", typeof(QSSSmartShelfShelf));
            AbstractShelf.Register("QSS11", typeof(QSS11SmartShelfShelf));

            // STANDARD + POUCH + TRAPEZOIDAL
            AbstractShelf.Register("QSP", typeof(QSPSmartShelfShelf));
            // QSPT is the top chosen by GetTopShelf when a section holds QSP shelves.
            AbstractShelf.Register("QSPT", typeof(QSTPSmartShelfShelf));

            // GUN RACK
            AbstractShelf.Register("GUNRACK", typeof(GunRackSmartShelfShelf));
            AbstractShelf.Register("GUNRACK-LAT", typeof(GunRackAdjustableSmartShelfShelf));

            // RWS
            AbstractShelf.Register("QRS", typeof(QRSSmartShelfShelf));
            AbstractShelf.Register("QRSC", typeof(QRSCSmartShelfShelf));
            AbstractShelf.Register("QRSF", typeof(QRSFSmartShelfShelf));
            AbstractShelf.Register("QRSS", typeof(QRSSSmartShelfShelf));

            // HURRICANE
            AbstractShelf.Register("QSHD", typeof(QSHDSmartShelfShelf));
            AbstractShelf.Register("QSCHD", typeof(QSCHDSmartShelfShelf));
            AbstractShelf.Register("QSFHD", typeof(QSFHDSmartShelfShelf));
            AbstractShelf.Register("QSSHD", typeof(QSSHDSmartShelfShelf));

            // T SERIE
            AbstractShelf.Register("QSTM2", typeof(QSTM2DrawerShelf));
            AbstractShelf.Register("QSTM3", typeof(QSTM3DrawerShelf));
            AbstractShelf.Register("QSTM4", typeof(QSTM4DrawerShelf));
            AbstractShelf.Register("QSTM6", typeof(QSTM6DrawerShelf));
            AbstractShelf.Register("QSTM8", typeof(QSTM8DrawerShelf));
            AbstractShelf.Register("QSTM10", typeof(QSTM10DrawerShelf));
            AbstractShelf.Register("QSTM12", typeof(QSTM12DrawerShelf));

            AbstractShelf.Register("QSTP", typeof(QSTPDrawerShelf));

            AbstractShelf.Register("QSTPFD", typeof(QSTPFDDrawerShelf));
            AbstractShelf.Register("QSTPFI", typeof(QSTPFIDrawerShelf));
            AbstractShelf.Register("QSTPFN", typeof(QSTPFNDrawerShelf));

            AbstractShelf.Register("QSTPFBD", typeof(QSTPFBDDrawerShelf));
            AbstractShelf.Register("QSTPFBI", typeof(QSTPFBIDrawerShelf));
            AbstractShelf.Register("QSTPFBN", typeof(QSTPFBNDrawerShelf));

            // TOP SHELF

            AbstractShelf.Register("QST", typeof(QSTSmartShelfShelf));

            // TRAY DRAWERS
            AbstractShelf.Register(QSTrayDrawerShelf.ID, typeof(QSTrayDrawerShelf));
            AbstractShelf.Register(QSTrayNoLockDrawerShelf.ID, typeof(QSTrayNoLockDrawerShelf));

            AbstractShelf.Register("QS.CBA", typeof(SlidingTrayQSCBADrawerShelf));

            // OTHERS
            AbstractShelf.Register("QS.TMHD", typeof(QSTMHDDrawerShelf));
            AbstractShelf.Register("QS.FRSTOPS", typeof(AdjustableFrontStopShelf));

            // X-RAY TOP
            AbstractShelf.Register("QRSCX", typeof(QRSCXShelf));
            AbstractShelf.Register("QRSCDX", typeof(QRSCDXShelf));
            // QRSCXT is the top chosen for sections holding an X-ray shelf.
            AbstractShelf.Register("QRSCXT", typeof(QRSCXTShelf));

            AbstractShelf.Register("QS.HANG", typeof(HangingBarSmartShelfShelf));

            AbstractShelf.Register("ID165", typeof(ID165TopShelf));
            AbstractShelf.Register("ID.250.100", typeof(ID250100TopShelf));
            AbstractShelf.Register("ID100", typeof(ID100DrawerShelf));
            AbstractShelf.Register("ID110", typeof(ID110DrawerShelf));
            AbstractShelf.Register("ID12X", typeof(ID12XDrawerShelf));
            AbstractShelf.Register("ID13X", typeof(ID13XDrawerShelf));

            // NOSHELF maps to the NoShelf class.
            AbstractShelf.Register("NOSHELF", typeof(NoShelf));
        }

        /// <summary>
        /// Clears whatever the combo box held and offers only the 6-inch and 9-inch dividers, keyed
        /// by their size.
        /// </summary>
        public override void InitializeDividers(ComboBoxCommand comboBox)
        {
            comboBox.Clear();

            comboBox.Add(6, "6\" QS.DIV6");
            comboBox.Add(9, "9\" QS.DIV9");
        }

        /// <summary>
        /// The is test also accepts subclasses of SmartShelfShelving, and any other shelving is
        /// incompatible.
        /// </summary>
        public override Boolean IsCompatible(AbstractShelving shelving)
        {
            if (shelving is SmartShelfShelving)
                return true;

            return false;
        }

        /// <summary>
        /// Truncates to an int, subtracts 1 and tests divisibility by 3. For 85.5, the cast gives
        /// 85 and 84%3 = 0, so the result is true; for 87 it is 86%3 = 2, so false.
        /// </summary>
        public static bool IsShelvingHeight3X(float shelvingHeight)
        {
            return (((int)shelvingHeight - 1) % 3) == 0;
        }

        /// <summary>
        /// Sections run along the y axis. z here is the running offset along the carriage, and each
        /// section is drawn after a translate by that offset.
        /// </summary>
        public override void Render(IDrawer3D drawer, Carriage carriage)
        {
            float z = 0F;
            // Built once and indexed by section position, so the frame section at index i sits at
            // the start of section i.
            FrameCollection frameCollection = FrameService.Build(carriage);

            // Save before SetMaterial so the material and transforms are restored after the
            // carriage is drawn.
            drawer.Save();
            drawer.SetMaterial(carriage.System.GetSystemMaterial());

            foreach (Section section in carriage.Sections)
            {
                int index = carriage.Sections.IndexOf(section);

                RenderSectionFrame(drawer, frameCollection[index], 0, z);

                drawer.Save();
                drawer.Translate(0, z, 0);
                this.Render(drawer, section);
                drawer.Restore();

                // Sections of 36 and 48 put frames at 0 and 36, and the closing frame at 84.
                z += section.Height;
            }

            // One more frame section is drawn past the last section, so n sections get n+1 frame
            // positions.
            RenderSectionFrame(drawer, frameCollection.Last, 0, z);

            drawer.Restore();
        }

        /// <summary>
        /// Draws only the section contents. Frames are drawn by the carriage overload or by
        /// RenderFrames.
        /// </summary>
        public override void Render(IDrawer3D drawer, Section section)
        {
            RenderSection(drawer, section);
        }

        /// <summary>
        /// Same stacking as the carriage Render, but frames are built from a collection holding
        /// just this section. Frames are drawn at 0 and at the section's length, and the section
        /// contents are also drawn through RenderSection.
        /// </summary>
        public static void RenderFrames(IDrawer3D drawer, Section carriageSection)
        {
            var sections = GenericCollection<Section>.Create(carriageSection);
            FrameCollection frameCollection = FrameService.Build(sections);
            float z = 0F;

            drawer.Save();

            foreach (Section section in sections)
            {
                int index = sections.IndexOf(section);

                RenderSectionFrame(drawer, frameCollection[index], 0, z);

                drawer.Save();
                drawer.Translate(0, z, 0);
                SmartShelfShelving.RenderSection(drawer, section);
                drawer.Restore();

                z += section.Height;
            }

            RenderSectionFrame(drawer, frameCollection.Last, 0, z);

            drawer.Restore();
        }

        /// <summary>
        /// Both sway-brace checks defer to the section's group of shelves.
        /// </summary>
        public override bool SwayBraceQualified(Section section)
        {
            return section.GetGroupShelf().SwayBraceQualified();
        }

        public override bool SwayBraceRequired(Section section)
        {
            return section.GetGroupShelf().SwayBraceRequired();
        }

        public override String ToString()
        {
            return SmartShelfShelving.Name;
        }

        #region DrawFront

        /// <summary>
        /// Draws the base frame at (x, y) and, if there is one, the extension frame directly above
        /// it at y plus the base height. Both are drawn at the base frame's depth.
        /// </summary>
        public void DrawFront(IGraphics2D drawer, Frame frame, float x, float y)
        {
            Frame baseFrame = frame.GetBaseFrame();
            Frame extFrame = frame.GetExtFrame();

            this.DrawElevationB_UprightFrameBase(drawer, x, y, baseFrame.Depth, baseFrame.Height, baseFrame.Welded);

            if (extFrame == null)
            {
                return;
            }

            this.DrawElevationB_UprightFrameBase(drawer, x, y + baseFrame.Height, baseFrame.Depth, extFrame.Height, extFrame.Welded);
        }

        /// <summary>
        /// A double-face section draws the left face with the flag set and the right face with it
        /// cleared. A single-face section draws only the left face. The upright frames are drawn
        /// after the shelves in both cases.
        /// </summary>
        private void DrawElevationB_BackToBack(IGraphics2D drawer, float x, float y, float width, Section section)
        {
            GroupShelf groupShelf = section.GetGroupShelf();

            if (section.IsDoubleFace())
            {
                groupShelf.DrawElevationB(drawer, this.System, x, y, section, Tortatia.Products.Shared.Shelf.ShelfSide.Left, true);
                groupShelf.DrawElevationB(drawer, this.System, x, y, section, Tortatia.Products.Shared.Shelf.ShelfSide.Right, false);
                this.DrawElevationB_UprightFrame(drawer, section, x, y);
                return;
            }

            groupShelf.DrawElevationB(drawer, this.System, x, y, section, Tortatia.Products.Shared.Shelf.ShelfSide.Left, true);
            this.DrawElevationB_UprightFrame(drawer, section, x, y);
        }

        /// <summary>
        /// The right face is drawn only for a double-face section that is not full depth, so a
        /// full-depth double-face section shows one face.
        /// </summary>
        private void DrawElevationB_FullDepth(IGraphics2D drawer, float x, float y, float width, Section section)
        {
            GroupShelf groupShelf = section.GetGroupShelf();

            groupShelf.DrawElevationB(drawer, this.System, x, y, section, Tortatia.Products.Shared.Shelf.ShelfSide.Left, true);

            if (section.IsDoubleFace() && !section.IsFullDepth)
            {
                groupShelf.DrawElevationB(drawer, this.System, x, y, section, Tortatia.Products.Shared.Shelf.ShelfSide.Right, false);
            }

            this.DrawElevationB_UprightFrame(drawer, section, x, y);
        }

        /// <summary>
        /// Builds frames for the whole carriage and picks this section's frame section. If none
        /// matches, no frames are drawn. Frames step right by their depth, so two 18-deep frames
        /// start at x and x+18.
        /// </summary>
        private void DrawElevationB_UprightFrame(IGraphics2D drawer, Section section, float x, float y)
        {
            FrameSection frameSection = FrameService.Build(section.Carriage).GetFromSection(section);

            if (frameSection == null)
            {
                return;
            }

            float currentX = 0F;

            foreach (Frame frame in frameSection.Frames)
            {
                this.DrawFront(drawer, frame, x + currentX, y);
                currentX += frame.Depth;
            }
        }

        /// <summary>
        /// Always draws a bottom tie bar and a top tie bar. TieBar.GetCount adds one bar at
        /// mid-height when it returns 1, or two bars at the thirds when it returns 2; any other
        /// count adds none. For a height of 84 and a count of 2, the extra bars are at 28 and 56.
        /// The 1.5-wide posts are drawn last, at both edges.
        /// </summary>
        private void DrawElevationB_UprightFrameBase(IGraphics2D drawer, float x, float y, float width, float height, bool hasWeldedFrame)
        {
            // Each tie bar is drawn below the y it is given, so passing 3.5 puts the bottom bar
            // between 0.5 and 3.5, and passing height puts the top bar flush with the top.
            this.DrawElevationB_UprightTieBar(drawer, x, y + 3.5F, width);
            this.DrawElevationB_UprightTieBar(drawer, x, y + height, width);

            switch (TieBar.GetCount(width, height, hasWeldedFrame, this.System.SeismicZone.Value))
            {
                case 1:
                    this.DrawElevationB_UprightTieBar(drawer, x, y + height / 2F, width);
                    break;
                case 2:
                    this.DrawElevationB_UprightTieBar(drawer, x, y + height * (1F / 3F), width);
                    this.DrawElevationB_UprightTieBar(drawer, x, y + height * (2F / 3F), width);
                    break;
            }

            drawer.DrawRectangle(x, y, 1.5F, height, Color.Black, Color.DarkGray);
            drawer.DrawRectangle(x + width - 1.5F, y, 1.5F, height, Color.Black, Color.DarkGray);
        }

        private void DrawElevationB_UprightTieBar(IGraphics2D drawer, float x, float y, float width)
        {
            // Moves y to the bar's lower edge so the given y is the bar's top edge.
            y -= 3.0F;

            drawer.DrawRectangle(x, y, width, 3F, Color.Black, Color.LightGray);

            // Holes are centred 3.125 in from each end (a 1.5 post plus 1.625) and 0.7 below the
            // bar's top edge.
            DrawElevationB_UprightTieBar_Hole(drawer, x + 1.5F + 1.625F, y + 3F - 0.7F);
            DrawElevationB_UprightTieBar_Hole(drawer, x + width - 1.5F - 1.625F, y + 3F - 0.7F);
        }

        /// <summary>
        /// Draws a horizontal slot: two straight edges joined by half-circle ends.
        /// </summary>
        private void DrawElevationB_UprightTieBar_Hole(IGraphics2D drawer, float x, float y)
        {
            const float HoleRadius = 0.15625F;
            const float HoleWidth = 1F;

            // With a width of 1 and a radius of 0.15625, the straight edges run from x-0.34375 to
            // x+0.34375, and the rounded ends bring the slot to exactly 1 wide.
            float x0 = x - (HoleWidth / 2) + HoleRadius;
            float x1 = x + (HoleWidth / 2) - HoleRadius;
            float y0 = y - HoleRadius;
            float y1 = y + HoleRadius;

            drawer.DrawLine(x0, y0, x1, y0);
            drawer.DrawLine(x0, y1, x1, y1);

            drawer.DrawArc(x0, y, HoleRadius, HoleRadius, 90F, 270F);
            drawer.DrawArc(x1, y, HoleRadius, HoleRadius, 270F, 90F);
        }

        #endregion

        #region GetSuffix

        /// <summary>
        /// Decides whether a shelf counts as a base shelf, which gives the SBA or FBA suffix. The
        /// tests run in order and the first match wins.
        /// </summary>
        private static Boolean GetBaseShelf(Tortatia.Products.Shared.Shelf shelf)
        {
            if (shelf == null)
                return false;

            Section section = shelf.GetSection();
            BaseSystem system = section.GetSystem();

            if (!Section.GetShelving(section).HasQSBaseShelfSupport())
                return (false);

            // This Stationary rule is tested before the kick-strip rule, so a shelf above the kick
            // strip on a Stationary system is a base shelf even though a kick strip exists.
            if (system.GetCoreName() == "Stationary" && section.IsShelfAboveKickStrip(shelf))
            {
                return true;
            }

            if (section.KickStrip.Value.Exists)
                return (false);

            if (shelf.GetShelfSupportOption().SupportType == ShelfSupport.SupportType.HOOKED)
                return (false);

            // Past this point a supported shelf qualifies only if its position is 2 or lower, so
            // 1.5 is a base shelf and 2.5 is not.
            if (shelf.Position > 2F)
                return (false);

            return (true);
        }

        /// <summary>
        /// True only for the four 11 variants. Those never get hooked reinforcements.
        /// </summary>
        private static Boolean Has11Shelf(String shelfType)
        {
            switch (shelfType)
            {
                case "QS11":
                case "QSC11":
                case "QSF11":
                case "QSS11":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only TelletraMechanical and Stationary systems offer the 11 variants. The core name
        /// decides this, and a null system gives false.
        /// </summary>
        private static Boolean SystemHasQS11(BaseSystem system)
        {
            if (system == null)
                return false;

            switch (system.GetCoreName())
            {
                case "TelletraMechanical":
                case "Stationary":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Face letter for part numbers: D only for a double-face section whose support option is
        /// full depth. QST tops are always S.
        /// </summary>
        private static String GetSuffixFaces(Tortatia.Products.Shared.Shelf shelf)
        {
            if (shelf.ShelfType == "QST")
            {
                return "S";
            }

            if (shelf.GetSection().IsDoubleFace() & shelf.GetShelfSupportOption().FullDepth)
            {
                return "D";
            }

            return "S";
        }

        /// <summary>
        /// Support code for part numbers. Hooked shelves get HA for QST and QSPT tops, or a
        /// reinforcement code otherwise. Supported shelves get FBA or SBA when they are base
        /// shelves and FA or SA when not, with F when the gauge is 22 and S for any other gauge.
        /// </summary>
        private static String GetSuffixSupport(String shelfType, Tortatia.Products.Shared.Shelf shelf)
        {
            ShelfSupportOption shelfSupportOption = shelf.GetShelfSupportOption();

            if (shelfSupportOption.SupportType == Tortatia.Products.Shared.ShelfSupport.SupportType.HOOKED)
            {
                // The top-shelf test uses the shelfType argument, while the face letter looks at
                // shelf.ShelfType.
                if (shelfType == "QST")
                {
                    return "HA";
                }

                if (shelfType == "QSPT")
                {
                    return "HA";
                }

                return SmartShelfShelving.GetHookedSuffix(shelf);
            }

            if (SmartShelfShelving.GetBaseShelf(shelf))
            {
                if (shelfSupportOption.Gauge == 22)
                {
                    return "FBA";
                }

                return "SBA";
            }

            if (shelfSupportOption.Gauge == 22)
            {
                return "FA";
            }

            return "SA";
        }

        /// <summary>
        /// Maps a reinforcement count of 0, 1 or 2 to HA, HWA or H2WA. Any other count falls back
        /// to HA.
        /// </summary>
        public static String GetHookedSuffix(Tortatia.Products.Shared.Shelf shelf)
        {
            switch (GetHookedReinforcments(shelf))
            {
                case 0:
                    return "HA";
                case 1:
                    return "HWA";
                case 2:
                    return "H2WA";
                default:
                    return "HA";
            }
        }

        /// <summary>
        /// Counts hooked-shelf reinforcements from width and depth. 11 variants always get 0.
        /// </summary>
        public static Int32 GetHookedReinforcments(Tortatia.Products.Shared.Shelf shelf)
        {
            if (Has11Shelf(shelf.ShelfType))
            {
                return 0;
            }

            // Below 48 wide there are no reinforcements, except 42 wide at depth 24 or more. So
            // 36x30 and 45x24 give 0, while 42x24 falls through.
            if (shelf.Width < 48F && (shelf.Width != 42F || shelf.Depth < 24F))
            {
                return 0;
            }

            // 42 wide at depth 24 or more, and 48 wide at depth under 24, give 1 (for example
            // 42x24 and 48x18). 48 wide at depth 24 or more and anything wider give 2 (for example
            // 48x24 and 54x12).
            if (shelf.Width <= 48F && (shelf.Width != 48F || shelf.Depth < 24F))
            {
                return 1;
            }
            
            return 2;
        }

        /// <summary>
        /// Shelf types allowed at 54 wide: the four 11 variants and QS.HANG. GetAvailableWidths and
        /// Validate both use this list.
        /// </summary>
        private static Boolean HasShelfWidth54(String shelfType)
        {
            switch (shelfType)
            {
                case "QS11":
                case "QSC11":
                case "QSF11":
                case "QSS11":
                case "QS.HANG":
                    return true;
                default:
                    return false;
            }
        }

        #endregion

        #region Render

        /// <summary>
        /// Sets the system material, then draws kick strips, shelves, the full back, sway braces
        /// and cabinet doors in that order.
        /// </summary>
        private static void RenderSection(IDrawer3D drawer, Section section)
        {
            drawer.SetMaterial(section.GetSystem().GetSystemMaterial());

            RenderKickStrips(drawer, section);
            RenderShelves(drawer, section);
            RenderFullBack(drawer, section);
            RenderSwayBrace(drawer, section);

            foreach (CabinetDoor cabinetDoor in CabinetDoor.GetCabinetDoors(section))
            {
                cabinetDoor.Render(drawer);
            }
        }

        /// <summary>
        /// One kick strip per side returned for the section. Each is 0.75 thick and runs between
        /// the posts along the section length, at the kick strip's height.
        /// </summary>
        private static void RenderKickStrips(IDrawer3D drawer, Section section)
        {
            float carriageWidth = section.Carriage.GetCarriageWidth();
            float kickStripHeight = section.KickStrip.Value.GetHeight();

            foreach (var kickStripSide in section.GetKickStripSides())
            {
                // The strip sits 0.1 in from x=0 or 0.1 in from the far edge. On a 24-wide
                // carriage the far strip starts at 24-0.75-0.1 = 23.15.
                float kickStripX = SmartShelfShelving.IsKickStripAtOrigin(section, kickStripSide) ? 0.10f : carriageWidth - 0.75f - 0.1f;
                
                drawer.DrawCube(kickStripX, 0.625F, 0F, 0.750F, section.Height - TwoPostWidth, kickStripHeight);
            }
        }

        /// <summary>
        /// On a double-face section the left strip sits at the origin. Otherwise the closing side
        /// decides, taken from the kick-strip shelf on that side when there is one and from the
        /// section when there is not. A right closing side puts the strip at the origin.
        /// </summary>
        public static Boolean IsKickStripAtOrigin(Section section, Tortatia.Products.Shared.Shelf.ShelfSide side)
        {
            if (section.IsDoubleFace())
            {
                return (side == Tortatia.Products.Shared.Shelf.ShelfSide.Left);
            }

            if ((section.GetKickStripShelf(side)?.ClosingSide ?? section.ClosingSide).Value == ClosingSide.Side.Right)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// One Hybria welded frame per frame, named by depth and height. The closure panels, one or
        /// two, use the same QS.NCP part as non-welded SmartShelf frames, whose format puts depth
        /// ({1}) before height ({0}).
        /// </summary>
        private static void CalculateHybria(BOM quote, Frame frame, String color)
        {
            quote.AddProduct(1, ProductAPI.Format("HYB.WFRAME.{0:00}.{1:0000_8TH}", frame.Depth, frame.Height), "", color);

            switch (frame.ClosurePanel)
            {
                case Frame.ClosurePanelEnum.One:
                    quote.AddProduct(1, BOM.Format("QS.NCP/{1:00}.{0:x10}", frame.Height, frame.Depth), "", color);
                    break;

                case Frame.ClosurePanelEnum.Two:
                    quote.AddProduct(2, BOM.Format("QS.NCP/{1:00}.{0:x10}", frame.Height, frame.Depth), "", color);
                    break;
            }
        }

        /// <summary>
        /// Every frame adds its base-frame parts. A frame with an extension also adds the extension
        /// parts.
        /// </summary>
        public static void CalculateSmartShelf(BOM quote, Frame frame, String color)
        {
            Frame baseFrame = frame.GetBaseFrame();
            Frame extFrame = frame.GetExtFrame();

            CalculateSmartShelfBase(quote, baseFrame, color);

            if (extFrame == null)
            {
                return;
            }

            CalculateSmartShelfExtension(quote, extFrame, color);
        }

        private static void CalculateSmartShelfBase(BOM quote, Frame frame, String color)
        {
            // The tie-bar count depends on depth, height, welding and seismic zone. Drawing and
            // rendering compute it the same way, so the drawn bars match the quoted part.
            int countTieBar = TieBar.GetCount(frame.Depth, frame.Height, frame.Welded, frame.SeismicZone);

            if (frame.Welded)
            {
                CalculateSmartShelfWelded(quote, frame, countTieBar, color);
                return;
            }
             
            CalculateSmartShelfNotWelded(quote, frame, countTieBar, color);
        }
        
        /// <summary>
        /// One extension frame plus zero, one or two QS.NCPADD closure panels, both named by depth
        /// and height.
        /// </summary>
        private static void CalculateSmartShelfExtension(BOM quote, Frame frame, String color)
        {
            String partNumber = BOM.Format("QS.EXTFRAT3.{0:00}.{1:000}", frame.Depth, frame.Height);

            quote.AddProduct(1, partNumber, "", color);

            String closurePanelPartNumber = BOM.Format("QS.NCPADD/{0:8TH}.{1:000}", frame.Depth, frame.Height);

            switch (frame.ClosurePanel)
            {
                case Frame.ClosurePanelEnum.One:
                    quote.AddProduct(1, closurePanelPartNumber, "", color);
                    break;

                case Frame.ClosurePanelEnum.Two:
                    quote.AddProduct(2, closurePanelPartNumber, "", color);
                    break;
            }
        }

        /// <summary>
        /// Seismic frames use the seismic flag, while the tie-bar count uses the seismic zone.
        /// </summary>
        private static void CalculateSmartShelfNotWelded(BOM quote, Frame frame, int countTieBar, String color)
        {
            if (frame.Seismic)
            {
                // For a seismic frame with closure panels, the panels come built into one SFRAME1
                // or SFRAME2 part, with no separate NCP panels. Without panels it is the regular
                // frame with its tie-bar count.
                switch (frame.ClosurePanel)
                {
                    case Frame.ClosurePanelEnum.None:
                        quote.AddProduct(1, BOM.Format("QS.RFRAME{0}/{2:00}.{1:x10}", countTieBar, frame.Height, frame.Depth), "", color);
                        break;

                    case Frame.ClosurePanelEnum.One:
                        quote.AddProduct(1, BOM.Format("QS.SFRAME1/{1:00}.{0:x10}", frame.Height, frame.Depth), "", color);
                        break;

                    case Frame.ClosurePanelEnum.Two:
                        quote.AddProduct(1, BOM.Format("QS.SFRAME2/{1:00}.{0:x10}", frame.Height, frame.Depth), "", color);
                        break;
                }

                return;
            }

            // Non-seismic frames are always the regular frame named by tie-bar count, plus
            // separate NCP panels as needed.
            quote.AddProduct(1, BOM.Format("QS.RFRAME{0}/{2:00}.{1:x10}", countTieBar, frame.Height, frame.Depth), "", color);

            switch (frame.ClosurePanel)
            {
                case Frame.ClosurePanelEnum.One:
                    quote.AddProduct(1, BOM.Format("QS.NCP/{1:00}.{0:x10}", frame.Height, frame.Depth), "", color);
                    break;

                case Frame.ClosurePanelEnum.Two:
                    quote.AddProduct(2, BOM.Format("QS.NCP/{1:00}.{0:x10}", frame.Height, frame.Depth), "", color);
                    break;
            }
        }

        private static void CalculateSmartShelfWelded(BOM quote, Frame frame, Int32 countTieBar, String color)
        {
            // A count of zero leaves the number out of the part, so a count of 2 gives QS.WFRAME2/
            // and a count of 0 gives QS.WFRAME/.
            String tieBarCount = (countTieBar != 0) ? countTieBar.ToString() : "";

            quote.AddProduct(1, BOM.Format("QS.WFRAME{0}/{2:00}.{1:0000_8TH}", tieBarCount, frame.Height, frame.Depth), "", color);

            switch (frame.ClosurePanel)
            {
                case Frame.ClosurePanelEnum.One:
                    quote.AddProduct(1, BOM.Format("QS.NCP/{1:00}.{0:x10}", frame.Height, frame.Depth), "", color);
                    break;

                case Frame.ClosurePanelEnum.Two:
                    quote.AddProduct(2, BOM.Format("QS.NCP/{1:00}.{0:x10}", frame.Height, frame.Depth), "", color);
                    break;
            }
        }

        #endregion
        #region DrawSide

        /// <summary>
        /// Shown only when canvas comments are enabled. It draws an arrow, a short leader line and
        /// a circled note with the closure panel's comment.
        /// </summary>
        private void DrawElevationC_ClosurePanel(IGraphics2D drawer, Section section, float x, float y)
        {
            if (!CanvasOptions.Main.ShowComments)
            {
                return;
            }

            Arrow arrow = new Arrow();

            if (section.Carriage.System.ElevationSide == Tortatia.Products.Shared.BaseSystem.SideEnum.SIDE_B)
            {
                // For side B, the note sits at the far post and the leader goes up and right.
                arrow.eDirection = Arrow.Direction.Right;
                arrow.Draw(drawer, x, y, 45F);

                drawer.DrawLine(x, y, x + 3, y + 3);
                Foundation.Canvas.Parts.Instance.DrawCircleCommentLegend(drawer, x + 3, y + 1, this.System.GetClosurePanel().Comment, true, false, false, false);
            }
            else
            {
                // For the other side, x moves back by the section length plus one full post.
                // Called with Height + PostWidth, this lands at -0.625, the centre of the near
                // post.
                x -= (section.Height + SmartShelfShelving.PostWidth + SmartShelfShelving.PostWidth);

                arrow.eDirection = Arrow.Direction.Right;
                arrow.Draw(drawer, x, y, 315F - 180F);

                drawer.DrawLine(x, y, x - 3, y + 3);
                Foundation.Canvas.Parts.Instance.DrawCircleCommentLegend(drawer, x - 3, y + 1, this.System.GetClosurePanel().Comment, true, false, false, false);
            }
        }

        /// <summary>
        /// The kick strip is drawn 0.25 up along the section length with its own height, and a
        /// legend is anchored at the strip's centre with an upward arrow.
        /// </summary>
        private void DrawElevationC_KickStrip(IGraphics2D drawer, Section section, float x, float y)
        {
            if (!section.KickStrip.Value.Exists)
            {
                return;
            }

            drawer.DrawRectangle(x, y + 0.25F, section.Height, section.KickStrip.Value.GetHeight(), Color.Black, Color.LightGray);

            float middleX = x + (section.Height / 2);
            float middleY = y + (section.KickStrip.Value.GetHeight() / 2);

            Foundation.Canvas.Parts.Instance.DrawCommentLegend(drawer, middleX, middleY, 0F, -middleY - 5F, SmartShelfShelving.GetKickStripLegend(section), Arrow.Direction.Up);
        }

        /// <summary>
        /// Uses the two-sides text when the section has more than one kick-strip side. The height
        /// is formatted in the current unit system and inserted into the localized text.
        /// </summary>
        private static String GetKickStripLegend(Section section)
        {
            var kickStrips = section.GetKickStripSides();
            var kickstripLegendKey = kickStrips.Count > 1 ? "KickStrip.Legend.TwoSides" : "KickStrip.Legend.OneSide";
            var kickstripHeight = Foundation.UnitSystem.Measure.Format(section.KickStrip.Value.GetHeight());

            return string.Format(Globalization.GetDocumentText(kickstripLegendKey), kickstripHeight);
        }

        /// <summary>
        /// The top-shelf description is placed at shelving height, 5 in from the left end, or 5 in
        /// from the right end when isLeft is false.
        /// </summary>
        private void DrawElevationC_TopComment(IGraphics2D drawer, float x, float y, Section section, Boolean isLeft)
        {
            String message = Section.GetShelving(section).GetTopShelf(section).Description();

            if (isLeft)
            {
                Foundation.Canvas.Parts.Instance.DrawCircleCommentLegend(drawer, x + 5, y + section.ShelvingHeight.Value, message);
            }
            else
            {
                Foundation.Canvas.Parts.Instance.DrawCircleCommentLegend(drawer, x + section.Height - 5, y + section.ShelvingHeight.Value, message);
            }
        }

        /// <summary>
        /// Does nothing unless the system has closure panels. Otherwise it passes the outer face of
        /// the far post at shelving height.
        /// </summary>
        private void DrawSideClosurePanel(IGraphics2D drawer, ElevationContext context)
        {
            if (!this.System.HasClosurePanel())
            {
                return;
            }

            this.DrawElevationC_ClosurePanel(drawer, context.Section, context.Section.Height + SmartShelfShelving.PostWidth, context.Section.ShelvingHeight.Value);
        }

        /// <summary>
        /// Draws one post centred on each end of the section: -0.625 to 0.625, and Height-0.625 to
        /// Height+0.625, each as tall as the shelving.
        /// </summary>
        private static void DrawSideFrames(IGraphics2D drawer, ElevationContext context)
        {
            drawer.DrawRectangle(-0.625F, 0F, SmartShelfShelving.TwoPostWidth, context.Section.ShelvingHeight.Value, Color.Black, Color.DarkGray);
            drawer.DrawRectangle(context.Section.Height - SmartShelfShelving.PostWidth, 0F, SmartShelfShelving.TwoPostWidth, context.Section.ShelvingHeight.Value, Color.Black, Color.DarkGray);
        }

        private void DrawSideKickStrip(IGraphics2D drawer, ElevationContext context)
        {
            if (!context.Section.KickStrip.Value.Exists)
            {
                return;
            }

            this.DrawElevationC_KickStrip(drawer, context.Section, 0F, 0F);
        }

        private static void DrawSideShelfs(IGraphics2D drawer, ElevationContext context)
        {
            context.Section.GetGroupShelf().DrawSide(drawer, context, 0F, 0F);
        }

        /// <summary>
        /// Without a top shelf, neither the top nor its comment is drawn. The 0.25 lift matches the
        /// offset used for the kick strip.
        /// </summary>
        private void DrawSideTop(IGraphics2D drawer, ElevationContext context)
        {
            Tortatia.Products.Shared.Shelf shelf = context.Section.GetTopShelf();

            if (shelf == null)
            {
                return;
            }

            float y = 0.25F + shelf.Position;

            shelf.DrawSide(drawer, 0F, y, context, false);

            this.DrawSideTopComment(drawer, context);
        }

        /// <summary>
        /// Puts the top comment at the left end in every case except one: electrical options exist
        /// without a power track and the elevation is side B. Then it goes to the right end.
        /// </summary>
        private void DrawSideTopComment(IGraphics2D drawer, ElevationContext context)
        {
            ElectricalOptionsEx electricalOptions = ElectricalOptionsCommand.GetElectricalOptions(this.System);

            if (ElectricalOptionsCommand.HasElectricalOptions(this.System))
            {
                if (!electricalOptions.PowerTrack)
                {
                    this.DrawElevationC_TopComment(drawer, 0F, 0F, context.Section, this.System.ElevationSide != Tortatia.Products.Shared.BaseSystem.SideEnum.SIDE_B);
                }
                else
                {
                    this.DrawElevationC_TopComment(drawer, 0F, 0F, context.Section, true);
                }
            }
            else
            {
                this.DrawElevationC_TopComment(drawer, 0F, 0F, context.Section, true);
            }
        }

        #endregion

        #region DrawFrame

        /// <summary>
        /// Draws one frame raised by z. z is 0 for a base frame and the base height for an
        /// extension.
        /// </summary>
        private static void RenderFrameBase(IDrawer3D drawer, Frame frame, float x, float y, float z)
        {
            drawer.Save();
            drawer.Translate(0, 0, z);

            // Two square posts, 1.25 on a side and centred on y, one at each end of the frame
            // depth, each as tall as the frame.
            drawer.DrawCube(x, y - SmartShelfShelving.PostWidth, 0F, SmartShelfShelving.TwoPostWidth, SmartShelfShelving.TwoPostWidth, frame.Height);
            drawer.DrawCube(x + frame.Depth - SmartShelfShelving.TwoPostWidth, y - SmartShelfShelving.PostWidth, 0F, SmartShelfShelving.TwoPostWidth, SmartShelfShelving.TwoPostWidth, frame.Height);

            SmartShelfShelving.RenderTieBar(drawer, x, y, 0F, frame.Depth);
            // The top tie bar starts 3 below the frame height because tie bars are 3 tall. The
            // middle bars use the same count and positions as the 2D elevation.
            SmartShelfShelving.RenderTieBar(drawer, x, y, frame.Height - 3F, frame.Depth);

            switch (TieBar.GetCount(frame.Depth, frame.Height, frame.Welded, frame.SeismicZone))
            {
                case 1:
                    SmartShelfShelving.RenderTieBar(drawer, x, y, frame.Height / 2F - 3F, frame.Depth);
                    break;
                case 2:
                    SmartShelfShelving.RenderTieBar(drawer, x, y, frame.Height * (1F / 3F) - 3F, frame.Depth);
                    SmartShelfShelving.RenderTieBar(drawer, x, y, frame.Height * (2F / 3F) - 3F, frame.Depth);
                    break;
            }

            // With any closure panel, a 0.2-thick plate centred on y covers the whole frame face.
            if (frame.ClosurePanel != Frame.ClosurePanelEnum.None)
            {
                drawer.DrawCube(x, y - 0.1F, 0F, frame.Depth, 0.2F, frame.Height);
            }

            drawer.Restore();
        }

        private static void RenderFullBack(IDrawer3D drawer, Section section)
        {
            Products.Shared.BackPanel.Render(drawer, section);
        }

        /// <summary>
        /// Frames are placed side by side across the depth. x is a value parameter, so advancing it
        /// does not affect the caller.
        /// </summary>
        private static void RenderSectionFrame(IDrawer3D drawer, FrameSection frameSection, float x, float y)
        {
            foreach (Frame frame in frameSection.Frames)
            {
                RenderFrame(drawer, frame, x, y);
                x += frame.Depth;
            }
        }

        /// <summary>
        /// The extension frame is raised by the base frame's height so it sits on top of the base
        /// frame.
        /// </summary>
        public static void RenderFrame(IDrawer3D drawer, Frame frame, float x, float y)
        {
            Frame baseFrame = frame.GetBaseFrame();
            Frame extFrame = frame.GetExtFrame();

            SmartShelfShelving.RenderFrameBase(drawer, baseFrame, x, y, 0);

            if (extFrame == null)
            {
                return;
            }

            SmartShelfShelving.RenderFrameBase(drawer, extFrame, x, y, baseFrame.Height);
        }

        #endregion
        #region RenderShelf

        /// <summary>
        /// Shelves are raised by the group's base height, and the top shelf is drawn only when the
        /// section has a top. Save and Restore keep that lift from leaking into later drawing.
        /// </summary>
        private static void RenderShelves(IDrawer3D drawer, Section section)
        {
            GroupShelf group = section.GetGroupShelf();

            drawer.Save();
            drawer.Translate(0, 0, group.BaseHeight);

            foreach (Tortatia.Products.Shared.Shelf groupShelf in group.GetAllShelfs(section))
            {
                groupShelf.Render(drawer, section);
            }

            if (Section.HasTop(section))
            {
                Section.GetShelving(section).GetTopShelf(section).Render(drawer, section);
            }

            drawer.Restore();
        }

        #endregion

        #region RenderSwayBrace

        /// <summary>
        /// Draws two crossing bars, 0.1 by 0.75, each as long as the brace diagonal. A 36-wide,
        /// 48-high brace gives bars 60 long.
        /// </summary>
        private static void RenderSwaybrace(IDrawer3D drawer, SwayBrace swaybrace)
        {
            float swaybraceHeight = swaybrace.GetSwayBraceHeight();
            float angle = MathService.Atan2(swaybrace.Width, swaybraceHeight);
            float height = MathService.GetDistance(swaybrace.Width, swaybraceHeight);

            drawer.Save();
            // Shifting by -0.05 centres the 0.1-thick bars on the plane, and both start 6 above
            // the floor.
            drawer.Translate(-0.05F, 0, 6F);

            drawer.Save();
            drawer.Rotate((-angle), 1, 0, 0);
            drawer.DrawCube(0, 0, 0, 0.10F, 0.75F, height);
            drawer.Restore();

            drawer.Save();
            drawer.Translate(0, 0, swaybraceHeight);
            // The second bar starts at the brace top and turns the other way from the first, so
            // the two form an X.
            drawer.Rotate(angle - 180, 1, 0, 0);
            drawer.DrawCube(0, 0, 0, 0.10F, 0.75F, height);
            drawer.Restore();

            drawer.Restore();
        }

        /// <summary>
        /// Braces go at the shelf depth for back-to-back sections and for right-closing ones, and
        /// at 0 otherwise. Each later brace is raised by the height of the one before it.
        /// </summary>
        private static void RenderSwayBrace(IDrawer3D drawer, Section section)
        {
            var swaybraces = section.GetSwaybraces();

            drawer.Save();

            if (section.IsBackToBack())
            {
                drawer.Translate(section.GetShelfDepth(), 0, 0);
            }
            else
            {
                switch (section.ClosingSide.Value)
                {
                    case ClosingSide.Side.Right:
                        drawer.Translate(section.GetShelfDepth(), 0, 0);
                        break;
                    default:
                        drawer.Translate(0, 0, 0);
                        break;
                }
            }

            foreach (var swaybrace in swaybraces)
            {
                RenderSwaybrace(drawer, swaybrace);
                drawer.Translate(0, 0, swaybrace.Height);
            }

            drawer.Restore();
        }

        #endregion

        #region RenderTieBar

        /// <summary>
        /// The bar starts just past the first post and is 2.5 shorter than the frame width, so it
        /// ends at the far post. It is 0.5 thick, centred on y, and 3 tall from z.
        /// </summary>
        private static void RenderTieBar(IDrawer3D drawer, float x, float y, float z, float width)
        {
            drawer.DrawCube(x + SmartShelfShelving.TwoPostWidth, y - 0.25F, z, width - 2.5F, 0.500F, 3F);
        }

        #endregion
        #region Validate

        public override void Validate(Tortatia.Products.Shared.GenericSystem system)
        {
            // The Tortatia client skips this check, which matches the open 12 to 120 width range it
            // is given.
            if (MoClientAccess.IsTortatia())
            {
                return;
            }

            // Adds one error for every shelf in every section that is exactly 54 wide with a type
            // outside the 54-inch list. Each message names the system, the shelf type and the
            // shelf name.
            foreach (Section section in system.GetAllSections())
            {
                foreach (Tortatia.Products.Shared.Shelf shelf in section.AllShelves.Where(ShelfWidth54Error))
                {
                    MessageManager.Instance.AddError("[System " + this.System.GetName() + " : Shelf type " + shelf.ShelfType + "] 54\" is not allowed for " + shelf.Name);
                }
            }
        }

        private static Boolean ShelfWidth54Error(Tortatia.Products.Shared.Shelf shelf)
        {
            // An exact comparison, so only a width of exactly 54 is flagged.
            return (shelf.Width == 54 && !HasShelfWidth54(shelf.ShelfType));
        }
        #endregion

        /// <summary>
        /// All per-shelf BOM lines for the section come from IndustrialDrawerService.
        /// </summary>
        public override void CalculateShelfs(BOM quote, Section section, IList<Tortatia.Products.Shared.Shelf> shelfs)
        {
            var drawerService = new IndustrialDrawerService();

            drawerService.Calculate(quote, section, shelfs);
        }
        #endregion
    }
}
