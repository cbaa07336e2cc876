/*
 * Defines a cantilever shelving type that turns a carriage's sections into bill-of-materials
 * lines, 2D elevation drawings and 3D renders, and supplies the depths, heights, widths, shelves
 * and dividers the configurator offers. Calculate sends each section through frames, back panels
 * and top attachments, then adds gussets and wood tops once for the whole carriage. Every gusset
 * decision goes through HasGussets, which passes a default rule through the replaceable
 * FilterGusset delegate; textile-support gussets replace ordinary ones in the BOM, the drawings
 * and the 3D render. Initialize registers the shelving instance and maps the shelf codes used by
 * GetAvailableShelfs and GetTopShelf to shelf types. The drawing code pairs drawer Save and
 * Restore and mirrors about the Y axis so that one one-sided routine can draw left, right and
 * double-faced layouts.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using static Foundation.UnitSystem;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tortatia.MoClient;
using static Tortatia.MoMoney.Material;
using Tortatia.Products.Shared;
using static Tortatia.Products.Shared.ShelfCommand;
using ProductsNET;
using Utils.Core;
using Utils.UI;

namespace Tortatia.MoSystems.Galrotor
{
    /// <summary>
    /// Takes option storage (SetOption), the System property and the shelving registry from
    /// AbstractShelving; the members below override its hooks for this system.
    /// </summary>
    public class GalrotorShelving : AbstractShelving
    {
        /// <summary>
        /// The same constant is passed to RegisterShelving in Initialize and returned by GetName,
        /// so the registry key and the reported name always match.
        /// </summary>
        public const string Name = "Galrotor";
        /// <summary>
        /// Post-filter that HasGussets(BaseSystem) applies to the default gusset decision. The
        /// identity default leaves that decision unchanged. Assigning another delegate changes
        /// every gusset check on this instance: BOM counts, section size corrections, drawings and
        /// renders.
        /// </summary>
        public Func<bool, bool> FilterGusset = (x) => x;

        public GalrotorShelving()
        {
            // Default option flags: Doors, KickStrip, Levelers and TexturedPanels start off, and
            // the other nine options start on.
            SetOption("TopShelf", true);
            SetOption("WoodTop", true);
            SetOption("Panels", true);
            SetOption("ClosedBack", true);
            SetOption("Gusset", true);
            SetOption("Doors", false); 
            SetOption("FullBackPanels", true);
            SetOption("KickStrip", false);
            SetOption("Levelers", false); 
            SetOption("KickStripSameColor", true);
            SetOption("TexturedPanels", false); 
            SetOption("SlatPanels", true);
            SetOption("FixedOnCarriage", true);
        }

        /// <summary>
        /// All per-section lines are added first, in section order. Gussets and wood tops are then
        /// worked out once for the whole carriage, so their lines always follow the section lines
        /// in the quote.
        /// </summary>
        public override void Calculate(MoMoney.BOM quote, Carriage carriage)
        {
            foreach (Section section in carriage.Sections)
            {
                CalculateBOM_Section(quote, section);
            }
            CalculateBOM_Gussets(quote, carriage);
            CalculateBOM_WoodTops(quote, carriage);
        }

        /// <summary>
        /// Close-back and full-back are independent. A section with both flags gets a close-back
        /// line and, unless it is double-faced, a full-back line as well. The early return only
        /// skips the full-back check; the close-back line has already been added by then.
        /// </summary>
        public static void CalculateBOM_BackPanels(MoMoney.BOM quote, Section section)
        {
            if (section.CloseBack.Value)
            {
                CalculateBOM_BackPanels_CloseBack(quote, section);
            }

            if (!section.FullBack.Value)
            {
                return;
            }

            if (!section.IsDoubleFace())
            {
                CalculateBOM_BackPanels_FullBack(quote, section);
            }
        }

        public static void CalculateBOM_BackPanels_CloseBack(MoMoney.BOM quote, Section section)
        {
            var height       = section.ShelvingHeight.Value;
            // section.Height serves as the depth here. Its fixed value gets a 0.125 allowance, the
            // same one CorrectSectionSize adds when gussets apply.
            var depth        = GenericService.Fix(section.Height) + 0.125f;
            var color        = section.GetSystem().GetShelvingColor();
            // The "2T" suffix has no leading dot here. CalculateBOM_Frames uses ".2T" for the same
            // Frame.IsFrameTA condition, so the two code formats differ.
            var tieRodSuffix = Frame.IsFrameTA(section) ? "2T" : "";
            var code         = ProductAPI.Format("L{0:#00}{1:00}B{2}A", height, depth, tieRodSuffix);

            quote.AddProduct(1, code, "", color, MaterialEnum.Normal);
        }

        public static void CalculateBOM_BackPanels_FullBack(MoMoney.BOM quote, Section section)
        {
            // The panel height adds the carriage height, the shelving height and 0.375. For
            // example, a carriage height of 6 and a shelving height of 72 give 78.375.
            var height     = section.GetSystem().GetCarriageHeight() + section.ShelvingHeight.Value + 0.375f;
            var depth      = GenericService.Fix(section.Height) + 0.125f;
            var color      = section.GetSystem().GetShelvingColor();
            // "W" is inserted after "310.200" only when the system's wood panel option exists;
            // otherwise the key is empty and the code reads straight on to "/".
            var productKey = HasWoodBackPanelOption(section) ? "W" : "";
            var code       = ProductAPI.Format("310.200{0}/{1:8TH}.{2:0000_8TH}", productKey, depth, height);

            quote.AddProduct(1, code, "", color, MaterialEnum.Normal);
        }

        /// <summary>
        /// Adds exactly one frame line per section. The width is the fixed section.Height with no
        /// allowance, unlike the back panels, which add 0.125 to the same value.
        /// </summary>
        public static void CalculateBOM_Frames(MoMoney.BOM quote, Section section)
        {
            var height       = section.ShelvingHeight.Value;
            var width        = GenericService.Fix(section.Height);
            var color        = section.GetSystem().GetShelvingColor();
            var tieRodSuffix = Frame.IsFrameTA(section) ? ".2T" : "";
            var code         = ProductAPI.Format("L{0:8TH}.{1:0000_8TH}{2}A", width, height, tieRodSuffix);

            quote.AddProduct(1, code, "", color, MaterialEnum.Normal);
        }

        /// <summary>
        /// When textile-support gussets apply, they are the only gusset items, and neither PACK.40
        /// nor GussetCommand lines are added. Otherwise both HasGussets and a positive count are
        /// needed. The HasGussets check matters because GetGussetCount returns sections + 1 for
        /// systems not fixed on the floor without looking at HasGussets.
        /// </summary>
        public void CalculateBOM_Gussets(MoMoney.BOM quote, Carriage carriage)
        {
            if (TextileSupportGusset.Applies(carriage))
            {
                TextileSupportGusset.Calculate(quote, carriage);
                return;
            }

            if (!HasGussets(carriage.System))
            {
                return;
            }

            var gussetCount = GetGussetCount(carriage);

            if (gussetCount <= 0)
            {
                return;
            }

            // The quantity is a constant 2, whatever gussetCount is.
            quote.AddProduct(2, "PACK.40", "", "");

            GussetCommand.AddProduct(quote, gussetCount, carriage);
        }

        public static void CalculateBOM_Section(MoMoney.BOM   quote,
                                                Section section)
        {
            // Frames, back panels and tops are added in this order, which sets the order of each
            // section's lines in the quote.
            CalculateBOM_Frames(quote, section);
            CalculateBOM_BackPanels(quote, section);
            CalculateBOM_Tops(quote, section);
        }

        public static void CalculateBOM_TopAttach(MoMoney.BOM quote, Section section)
        {
            // Front and back are checked separately, so one section can add two attachments. The
            // back side uses the reverted closing side, which mirrors the orientation of the
            // front.
            if (section.IsFront() & section.Carriage.FrontPanel.HasPanel())
            {
                CalculateBOM_TopAttache(quote, section, section.ClosingSide.Value);
            }

            if (section.IsBack() & section.Carriage.BackPanel.HasPanel())
            {
                CalculateBOM_TopAttache(quote, section, ClosingSide.Revert(section.ClosingSide.Value));
            }
        }
        
        /// <summary>
        /// Chooses the attachment code from the carriage, not from the section's own width.
        /// </summary>
        public static void CalculateBOM_TopAttache(MoMoney.BOM    quote,
                                                   Section        section,
                                                   ClosingSide.Side closingSide)
        {
            var carriageWidth = section.Carriage.GetCarriageWidth();

            // A double-face carriage gets one ATTOPD line built from the full carriage width and
            // returns before closingSide is looked at.
            if (section.Carriage.IsDoubleFace)
            {
                quote.AddProduct(1, MoMoney.BOM.Format("ATTOPD.{0:#}", carriageWidth), "",
                                 section.GetSystem().GetShelvingColor());

                return;
            }

            switch (closingSide)
            {
                case ClosingSide.Side.Left:
                    // Single-face codes use the carriage width minus the 2 that GetCarriageWidth
                    // adds. For example, a carriage width of 38 puts 36 into the code.
                    quote.AddProduct(1, MoMoney.BOM.Format("ATTOPL.{0:00}", carriageWidth - 2), "",
                                     section.GetSystem().GetShelvingColor());
                    break;

                case ClosingSide.Side.Right:
                    // Any closingSide value other than Left or Right falls through the switch and
                    // adds no line.
                    quote.AddProduct(1, MoMoney.BOM.Format("ATTOPR.{0:00}", carriageWidth - 2), "",
                                     section.GetSystem().GetShelvingColor());
                    break;
            }
        }

        public static void CalculateBOM_Tops(MoMoney.BOM quote, Section section)
        {
            // Attachments are added only when Section.HasTop is false; a section with a top adds
            // nothing here.
            if (Section.HasTop(section))
            {
                return;
            }

            CalculateBOM_TopAttach(quote, section);
        }

        public static void CalculateBOM_WoodTops(MoMoney.BOM quote, Carriage carriage)
        {
            // Both tests must pass: the carriage has a wood top and the client flag NoWoodTops is
            // off. The product code comes from GalrotorTopLaminatedShelf, and one line is added
            // per carriage.
            if (!carriage.HasWoodTop())
            {
                return;
            }

            if (MoClientAccess.NoWoodTops)
            {
                return;
            }

            var code = GalrotorTopLaminatedShelf.GetProduct(carriage);
            quote.AddProduct(1, code, "");
        }

        public string Code()
        {
            return "AETNA";
        }
        
        public override void Configure(GenericSystem system)
        {
            // Every system configured with this shelving has cabinet doors forced off, whatever
            // they were set to before.
            system.GeneralOption.CabinetDoors.Value = false;
        }

        public override void CorrectSectionSize(Carriage carriage)
        {
            // Uses the same allowances as GetSectionWidth: 0.125 when gussets apply, otherwise
            // 0.0625.
            float correction = HasGussets(carriage.System) ? 0.125f : 0.0625f;

            foreach (var section in carriage.Sections)
            {
                // Writes back into section.Height. For example, a fixed height of 12 becomes
                // 12.125 with gussets or 12.0625 without.
                section.Height = GenericService.Fix(section.Height) + correction;
            }
        }

        public override ReferenceShelf CreateReferenceShelf(Section section, Shelf shelf)
        {
            return new GalrotorReferenceShelf(section, shelf);
        }
        
        public override ShelfSupport.SupportType DefaultSupportType()
        {
            // HOOKED is the one type that GetShelfSupport handles here rather than passing to the
            // base class.
            return ShelfSupport.SupportType.HOOKED;
        }

        public override string Description()
        {
            return "Galrotor® - Cantilever";
        }
        
        /// <summary>
        /// Stacks the sections along y. Each one starts at the sum of the heights before it, so two
        /// sections of 12.125 are drawn at y and at y + 12.125.
        /// </summary>
        public override void DrawFrame(IGraphics2D drawer, Carriage carriage, float x, float y)
        {
            float offsetY = 0;

            foreach (var sectionItem in carriage.Sections)
            {
                DrawFrame(drawer, sectionItem, x, y + offsetY);

                offsetY += sectionItem.Height;
            }
        }

        public override void DrawFront(IGraphics2D drawer, ElevationContext context)
        {
            // Double-faced carriages get the centred layout; single-faced ones are drawn from the
            // section's closing side.
            if (context.Section.Carriage.IsDoubleFace)
            {
                DrawFrontDoubleFace(drawer, context);
            }
            else
            {
                DrawFrontSingleFace(drawer, context);
            }
        }

        public override void DrawSide(IGraphics2D drawer, ElevationContext context)
        {
            var section    = context.Section;
            var groupShelf = section.GetGroupShelf();

            // A 2-unit band across the full section.Height, drawn just under the shelving height.
            drawer.DrawRectangle(0, section.ShelvingHeight.Value - 2,
                                 section.Height, 2, Color.Black, Color.DarkGray);

            // Two 1-unit uprights, one at each end of section.Height. The second starts at Height
            // - 1, so it stays inside the section span.
            drawer.DrawRectangle(0, 0, 1, section.ShelvingHeight.Value,
                                 Color.Black, Color.DarkGray);

            drawer.DrawRectangle(section.Height - 1, 0, 1,
                                 section.ShelvingHeight.Value,
                                 Color.Black, Color.DarkGray);

            if (Section.HasTop(section))
            {
                // The top shelf is drawn at the shelving height. It is drawn before the group
                // shelves, which are then drawn over it.
                GetTopShelf(section).DrawSide(drawer, 0, section.ShelvingHeight.Value, context, false);
            }

            groupShelf.DrawSide(drawer, context, 0, 0);

            // Only labels the kick strip; DrawSideKickStrip returns without drawing unless the
            // system is fixed on the floor.
            DrawSideKickStrip(drawer, groupShelf);
        }

        public override GenericCollection<float> GetAvailableBaseDepths(float shelfDepth)
        {
            var depths = new GenericCollection<float>();

            // Keeps the standard depths that are at least shelfDepth. For example, 12 gives 12 to
            // 18 (seven values), and anything above 18 gives an empty collection.
            depths.AddRange(GetAvailableDepths().Where(x => x >= shelfDepth));

            return depths;
        }

        public override GenericCollection<float> GetAvailableDepths()
        {
            // Whole depths from 7 to 18 inclusive, twelve values.
            var depths = new GenericCollection<float>();
            depths.Add(7);
            depths.Add(8);
            depths.Add(9);
            depths.Add(10);
            depths.Add(11);
            depths.Add(12);
            depths.Add(13);
            depths.Add(14);
            depths.Add(15);
            depths.Add(16);
            depths.Add(17);
            depths.Add(18);
            return depths;
        }

        public override GenericCollection<float> GetAvailableHeights()
        {
            var heights = new GenericCollection<float>();

            // Stationary systems allow heights from 30 to 108 (79 values); all other systems start
            // at 48 (61 values). Both ranges step by 1.
            if (System.GetBoolean("Stationary"))
            {
                for (float i = 30; i <= 108; i++)
                {
                    heights.Add(i);
                }
            }
            else
            {
                for (float i = 48; i <= 108; i++)
                {
                    heights.Add(i);
                }
            }

            return heights;
        }

        /// <summary>
        /// An iterator, so each enumeration builds fresh shelf instances and checks the
        /// textile-support client flag again. Each code yielded here has a matching Register call
        /// in Initialize.
        /// </summary>
        public override IEnumerable<Shelf> GetAvailableShelfs()
        {
            yield return Shelf.NewShelf("LS36A");
            yield return Shelf.NewShelf("FS36A");
            yield return Shelf.NewShelf("FS36LBA");
            yield return Shelf.NewShelf("L36UA");
            yield return Shelf.NewShelf("FS36NSA");
            yield return Shelf.NewShelf("FS36SA");
            yield return Shelf.NewShelf("FS36SNSA");
            yield return Shelf.NewShelf("LS36UDA");
            yield return Shelf.NewShelf("LS36UD23A");
            yield return Shelf.NewShelf("FS36UDA");
            yield return Shelf.NewShelf("AEUD23SA");
            yield return Shelf.NewShelf("LS36BRAA");
            yield return Shelf.NewShelf("L36PF");
            yield return Shelf.NewShelf("FS36MSA");
            yield return Shelf.NewShelf("LS36LPA");
            yield return Shelf.NewShelf("F36FDA");
            yield return Shelf.NewShelf("F36SDA");
            yield return Shelf.NewShelf("F36STDA");
            yield return Shelf.NewShelf("F36DTDA");
            yield return Shelf.NewShelf("LNB36");
            yield return Shelf.NewShelf("L36BBA");
            yield return Shelf.NewShelf("L12RODA");
            yield return Shelf.NewShelf("LTB36");
            yield return Shelf.NewShelf("L36TTSA");
            yield return Shelf.NewShelf("L36MFBS");
            yield return Shelf.NewShelf("L36X");
            yield return Shelf.NewShelf("L36RX");
            yield return Shelf.NewShelf("LS36PHA");
            yield return Shelf.NewShelf("LS36BRMA");
            yield return Shelf.NewShelf("LS36PHADV");
            yield return Shelf.NewShelf("LS36PHAP");
            yield return Shelf.NewShelf("LS36PHAP2");
            yield return Shelf.NewShelf("AESCBA");

            // The two textile supports are offered only to clients with Galrotor textile support.
            if (MoClientAccess.HasGalrotorTextileSupport())
            {
                yield return Shelf.NewShelf("AETEXSTD");
                yield return Shelf.NewShelf("AETEXREC");
            }
        }

        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            var options = new GenericCollection<ShelfSupportOption>();
            // Only one support option exists for this system.
            options.Add(ShelfSupportOption.GalrotorDefault());

            return options;
        }

        public override GenericCollection<float> GetAvailableWidths()
        {
            GenericCollection<float> oddWidth = new GenericCollection<float>
            {
                24,30,36,(float)39.375
            };

            GenericCollection<float> evenWidths = new GenericCollection<float>
            {
                24,30,36
            };

            // The 39.375 width is offered only when MoClientAccess.IsZenbeZa is set. Every other
            // client gets 24, 30 and 36.
            if (MoClientAccess.IsZenbeZa)
                return oddWidth;

            return evenWidths;

        }

        public override float GetBackToBackGap()
        {
            // Matches the 2 that GetCarriageWidth adds to the requested width.
            return 2.0f;
        }

        public override float GetCarriageWidth(Carriage carriage, float carriageWidth)
        {
            // For example, a requested width of 36 gives 38. TopAttache and RenderFrame subtract
            // this 2 again to find the single-face frame position and the attachment code.
            return carriageWidth + 2f;
        }

        public override float GetExtraFrontBack()
        {
            return 0;
        }

        /// <summary>
        /// Traced in order. Not fixed on the floor: sections + 1, with no gusset check. Fixed with
        /// no gussets: 0. Shelving height under 66: ceil(sections / 2) + 1. Seismic zone 3 or
        /// higher: sections + 1. Otherwise: ceil(sections / 2) + 1. For example, 5 sections give 4
        /// on the half rule and 6 on the full rule, and 0 sections still give 1 on every branch
        /// except the no-gusset one.
        /// </summary>
        public int GetGussetCount(Carriage carriage)
        {
            if (!carriage.System.IsFixedOnFloor())
            {
                return carriage.Sections.Count + 1;
            }

            if (!HasGussets(carriage.System))
            {
                return 0;
            }

            if (carriage.ShelvingHeight.Value < 66)
            {
                // Dividing by 2.0f keeps the fraction so Ceiling can round it up; integer division
                // would round 5 / 2 down to 2.
                return (int) Math.Ceiling(carriage.Sections.Count / 2.0f) + 1;
            }

            if (carriage.System.SeismicZone.Value >= 3)
            {
                return carriage.Sections.Count + 1;
            }

            return (int) Math.Ceiling(carriage.Sections.Count / 2.0f) + 1;
        }

        public static float GetGussetHeight(BaseSystem system)
        {
            // For example, a GussetCommand height of 20 gives 18.0625. The elevation drawings use
            // this value as the gusset's vertical extent.
            return GussetCommand.GetGussetHeight(system) - 2.0f + 0.0625f;
        }

        public override string GetImageLink()
        {
            return "Tortatia/Resources/Shelving/Galrotor.png";
        }

        public override string GetName()
        {
            return Name;
        }

        public override float GetSectionWidth(float width)
        {
            // Uses the System of this instance. For example, 36 becomes 36.125 with gussets or
            // 36.0625 without, the same allowances as CorrectSectionSize.
            if (HasGussets())
            {
                return width + 0.125f;
            }

            return width + 0.0625f;
        }

        public override float GetShelfDepth(float shelfDepth)
        {
            // For example, a fixed depth of 12 becomes 12.1875.
            return GenericService.Fix(shelfDepth) + 0.1875f;
        }

        public override float GetShelfsBaseSpacing()
        {
            return 0;
        }

        public override ShelfSupport GetShelfSupport(ShelfSupport.SupportType supportType)
        {
            if (supportType == ShelfSupport.SupportType.HOOKED)
            {
                // Hooked supports are built here with the value 1; every other type goes to the
                // base implementation.
                return new ShelfSupport(ShelfSupport.SupportType.HOOKED, 1);
            }

            return base.GetShelfSupport(supportType);
        }

        /// <summary>
        /// A wood top takes priority over a bracket-only top, and ACT is the fallback. All three
        /// codes are registered in Initialize.
        /// </summary>
        public override Shelf GetTopShelf(Section section)
        {
            if (Section.HasWoodTop(section))
            {
                return GetTopShelf(section, "TOPLAMINATED");
            }

            if (Section.HasBracketOnlyTop(section))
            {
                return GetTopShelf(section, "TOPBRACKETONLY");
            }
            
            return GetTopShelf(section, "ACT");
        }

        public override float GetTopShelfThickness(Section section)
        {
            return 2f;
        }

        public static string GetWireBookCode(Section section)
        {
            // Returns "WJ" when the section has the wire book option and an empty string
            // otherwise, so callers can append the result directly.
            if (!section.HasWireBookWorV())
            {
                return "";
            }

            return "WJ";
        }

        public bool HasGussets()
        {
            // Checks the System of this instance, not the carriage's, so it can differ from
            // HasGussets(carriage.System) when the two systems differ.
            return HasGussets(System);
        }

        public bool HasGussets(BaseSystem system)
        {
            // Every public gusset check passes through FilterGusset here, so replacing the
            // delegate overrides the default rule for all callers.
            return FilterGusset(HasGussetsDefault(system));
        }

        private bool HasGussetsDefault(BaseSystem system)
        {
            // A null system counts as having gussets; FilterGusset is still applied to that result
            // afterwards.
            if (system == null)
            {
                return true;
            }

            // When GussetCommand reports no gusset, the answer is false before any Stationary or
            // floor check runs.
            if (!GussetCommand.HasGusset(system))
            {
                return false;
            }

            return HasGussetsSystem(system);
        }
        
        public static bool HasWoodBackPanelOption(Section section)
        {
            // True when the wood panel command on the section's system exists. This adds the "W"
            // key to full back panel codes.
            return WoodPanelCommand.GetFrom(section.GetSystem()).Exists.Value;
        }

        public static void Initialize()
        {
            // Registers one instance of this shelving; that instance's FilterGusset is the
            // identity default until something replaces it.
            RegisterShelving(Name, new GalrotorShelving());


            // These two codes map to the same types as L36BSA and F36BSA below, so two codes
            // resolve to one shelf class.
            AbstractShelf.Register("L36BSNWA", typeof(L36BSA));
            AbstractShelf.Register("F36BSNWA", typeof(F36BSA));

            #region LS36A

            AbstractShelf.Register("LS36A", typeof(LS36A));
            AbstractShelf.Register("FS36A", typeof(FS36A));
            AbstractShelf.Register("FS36LBA", typeof(FS36LBA));
            AbstractShelf.Register("L36UA", typeof(L36UA));
            AbstractShelf.Register("L36BSA", typeof(L36BSA));
            AbstractShelf.Register("F36BSA", typeof(F36BSA));
            AbstractShelf.Register("F36LBBSA", typeof(F36LBBSA));
            AbstractShelf.Register("FS36NSA", typeof(FS36NSA));
            AbstractShelf.Register("F36NSBSA", typeof(F36NSBSA));
            AbstractShelf.Register("FS36SA", typeof(FS36SA));
            AbstractShelf.Register("F36SBSA", typeof(F36SBSA));
            AbstractShelf.Register("FS36SNSA", typeof(FS36SNSA));
            AbstractShelf.Register("F36SNSBSA", typeof(F36SNSBSA));

            AbstractShelf.Register("LS36UDA", typeof(LS36UDA));
            AbstractShelf.Register("LS36UD23A", typeof(LS36UD23A));
            AbstractShelf.Register("L36UDBSA", typeof(L36UDBSA));
            AbstractShelf.Register("L36UD23BSA", typeof(L36UD23BSA));
            AbstractShelf.Register("FS36UDA", typeof(FS36UDA));
            AbstractShelf.Register("F36UDBSA", typeof(F36UDBSA));
            // The registered code and the class name differ here: AEUD23SA maps to AEUD23SAShelf.
            AbstractShelf.Register("AEUD23SA", typeof(AEUD23SAShelf));
            AbstractShelf.Register("AEUDB23SA", typeof(AEUDB23SAShelf));

            AbstractShelf.Register("LS36PHA", typeof(LS36PHA));
            AbstractShelf.Register("L36PHBA", typeof(L36PHBA));
            AbstractShelf.Register("LS36BRMA", typeof(LS36BRMA));
            AbstractShelf.Register("L36BRMBSA", typeof(L36BRMBSA));
            AbstractShelf.Register("LS36BRAA", typeof(LS36BRAA));
            AbstractShelf.Register("L36BRABSA", typeof(L36BRABSA));
            AbstractShelf.Register("LS36PHADV", typeof(LS36PHADV));
            AbstractShelf.Register("L36PHBADV", typeof(L36PHBADV));
            AbstractShelf.Register("LS36PHAP", typeof(LS36PHAP));
            AbstractShelf.Register("L36PHBAP", typeof(L36PHBAP));
            AbstractShelf.Register("LS36PHAP2", typeof(LS36PHAP2));
            AbstractShelf.Register("L36PHBAP2", typeof(L36PHBAP2));

            AbstractShelf.Register("L36PF", typeof(L36PF));
            AbstractShelf.Register("L36PFBA", typeof(L36PFBA));
            AbstractShelf.Register("L36LPF", typeof(L36LPF));
            AbstractShelf.Register("FS36MSA", typeof(FS36MSA));
            AbstractShelf.Register("F36MSBA", typeof(F36MSBA));
            AbstractShelf.Register("LS36LPA", typeof(LS36LPA));
            AbstractShelf.Register("F36FDA", typeof(F36FDA));
            AbstractShelf.Register("F36SDA", typeof(F36SDA));
            AbstractShelf.Register("F36SDBSA", typeof(F36SDBSA));
            AbstractShelf.Register("F36STDA", typeof(F36STDA));
            AbstractShelf.Register("F36DTDA", typeof(F36DTDA));

            AbstractShelf.Register("LNB36", typeof(LNB36));
            AbstractShelf.Register("L36BBA", typeof(L36BBA));
            AbstractShelf.Register("L12RODA", typeof(L12RODA));
            AbstractShelf.Register("LTB36", typeof(LTB36));
            AbstractShelf.Register("L36TTSA", typeof(L36TTSA));
            AbstractShelf.Register("L36MFBS", typeof(L36MFBS));
            AbstractShelf.Register("L36X", typeof(L36X));
            AbstractShelf.Register("L36RX", typeof(L36RX));

            // These three codes are the ones GetTopShelf requests, so removing one breaks top
            // shelf lookup for that kind of top.
            AbstractShelf.Register("ACT", typeof(GalrotorTopShelf));
            AbstractShelf.Register("TOPLAMINATED", typeof(GalrotorTopLaminatedShelf));
            AbstractShelf.Register("TOPBRACKETONLY", typeof(GalrotorTopBracketOnlyShelf));
            AbstractShelf.Register("AESCBA", typeof(SlidingTrayAESCBADrawerShelf));
            AbstractShelf.Register("AESCBBA", typeof(SlidingTrayAESCBBADrawerShelf));
            AbstractShelf.Register("AETEXSTD",typeof(TextileSupportStandard));
            AbstractShelf.Register("AETEXREC",typeof(TextileSupportRecessed));
            
            #endregion
        }

        public override void InitializeDividers(ComboBoxCommand cuDividers)
        {
            // Clearing first stops earlier shelving choices from leaving stale entries; only the 6
            // and 9 divider choices remain.
            cuDividers.Clear();
            cuDividers.Add(6, @"6"" F6");
            cuDividers.Add(9, @"9"" F9");
        }

        public override void Render(IDrawer3D drawer, Carriage carriage)
        {
            // Save and Restore keep the per-section translations and material changes from leaking
            // past this carriage. Sections are rendered before the wood top, which sits on them.
            drawer.Save();
            RenderSections(drawer, carriage);
            RenderWoodTops(drawer, carriage);
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer, Section section)
        {
            // The frame, shelves and top are rendered first, then the full back panel when it
            // applies.
            RenderFrame(drawer, section);
            RenderFullBack(drawer, section);
        }
        
        public void RenderFrame(IDrawer3D drawer, Section section)
        {
            var carriageWidth = section.Carriage.GetCarriageWidth();

            drawer.SetMaterial(section.GetSystem().GetSystemMaterial());

            // A back-to-back section gets one centred frame. For example, a carriage width of 38
            // places it at 18, so the 2-wide frame spans 18 to 20.
            if (section.IsBackToBack())
            {
                RenderFrame(drawer, section, carriageWidth / 2 - 1);
            }
            else
            {
                switch (section.ClosingSide.Value)
                {
                    case ClosingSide.Side.Left:
                        RenderFrame(drawer, section, 0);
                        break;

                    case ClosingSide.Side.Right:
                        // A right-closing frame sits at width - 2, for example 36 when the
                        // carriage width is 38. Other closing values render no frame, but the
                        // shelves below are still rendered.
                        RenderFrame(drawer, section, carriageWidth - 2);
                        break;
                }
            }

            // ToList takes a snapshot before rendering, so the loop does not enumerate the live
            // shelf collection while shelves render.
            foreach (var shelf in section.GetGroupShelf().GetAllShelfs().ToList())
            {
                shelf.Render(drawer, section);
            }

            if (Section.HasTop(section))
            {
                // The top shelf comes from whichever shelving Section.GetShelving returns for this
                // section, not from this instance directly.
                var topShelf = Section.GetShelving(section).GetTopShelf(section);

                drawer.Save();
                // Raises the top by its own thickness inside a Save and Restore pair, so later
                // sections keep their z origin.
                drawer.Translate(0, 0, topShelf.Thickness);
                topShelf.Render(drawer, section);
                drawer.Restore();
            }
        }

        public override bool SwayBraceQualified(Section section)
        {
            // No section of this system qualifies for sway braces.
            return false;
        }

        public override string ToString()
        {
            return "Galrotor Cantilever";
        }
        
        public override bool ValidateReferenceShelf(float depth)
        {
            // The depth is floored before the range test. For example, 15.9 becomes 15 and passes,
            // while 8.99 becomes 8 and fails; the accepted range is 9 to 15 inclusive.
            depth = MathService.Floor(depth);

            return depth >= 9 & depth <= 15;
        }

        #region [EevationB]

        private void DrawElevationB_Frame(IGraphics2D drawer, Section section, float x, float y)
        {
            // A 2-wide upright centred on x (from x - 1 to x + 1) running the full shelving
            // height.
            drawer.DrawRectangle(x - 1, y, 2, section.ShelvingHeight.Value, Color.Black, Color.DarkGray);
        }

        private void DrawElevationB_Gusset(IGraphics2D drawer, Section section, float x, float width, bool withComment)
        {
            var carriage = section.Carriage;
            
            if (HasTextileGussets(carriage))
            {
                // On a single-face carriage the textile gusset is shifted left by 1 to line up
                // with the frame's left edge; on a double-face one it starts at the centre x.
                var xTextil = carriage.IsDoubleFace ? x : x - 1;
                TextileSupportGusset.DrawSide(drawer, xTextil,0,carriage, withComment);
                return;
            }
            // Ordinary gussets start at y = 0 and take their vertical size from GetGussetHeight
            // for the section's system.
            DrawElevationB_Gusset(drawer, x, 0, width, GetGussetHeight(section.GetSystem()), withComment);
        }
        private bool HasElevationB_Gusset(Section section)
        {
            // Ordinary gussets use this instance's System, while textile ones use the carriage's.
            return HasTextileGussets(section.Carriage) || HasGussets();
        }
        private bool HasTextileGussets(Carriage carriage)
        {
            // Textile support must exist first. After that, a floor-fixed textile setup or the
            // carriage system's own gusset rule is enough.
            if(!TextileSupportGusset.HasTextileSupport(carriage))
                return false;
            return TextileSupportGusset.IsFixedOnFloor(carriage) || HasGussets(carriage.System);
        }
        private void DrawElevationB_Gusset(IGraphics2D drawer, float x, float y, float width, float height, bool withComment)
        {
            drawer.Save();
            drawer.SetDashMode(true);
            drawer.SetQualityLevel(QualityLevel.Detailed);
            // A short dashed cap from x - 1 to x + 1 at the gusset top, then a diagonal from its
            // right end down to (x + width, y). The quality level is raised only for these two
            // lines and reset before Restore.
            drawer.DrawLine(x - 1, y + height, x + 1, y + height);
            drawer.DrawLine(x + 1, y + height, x + width, y);
            drawer.SetQualityLevel(QualityLevel.Simplified);
            drawer.Restore();

            if (withComment)
            {
                // The legend is anchored at the midpoint of the diagonal and points up-left
                // towards it.
                Parts.Instance.DrawCommentLegend(drawer, x + 1 + width / 2, y + height / 2, width / 2 + 2, 0,
                                                 "GUSSET", Arrow.Direction.UpLeft);
            }
        }

        private void DrawElevationB_Left(IGraphics2D       drawer,
                                         ElevationContext context,
                                         float            x,
                                         float            y,
                                         bool             withComment,
                                         bool             showDimensions)
        {
            drawer.Save();
            // Mirroring about the vertical line at x lets the same right-growing shelf drawing
            // appear to the left of the frame. IsYMirror is reset before Restore so later drawing
            // is not treated as mirrored.
            drawer.MirrorAxisY(x);
            drawer.IsYMirror = true;

            var section    = context.Section;
            var groupShelf = section.GetGroupShelf();

            groupShelf.DrawElevationB(drawer, section.Carriage.System, x + 1, y, section, Shelf.ShelfSide.Left, true);

            if (Section.HasTop(section))
            {
                // Double-face tops use only the left extra panel width; single-face tops use the
                // width for both sides.
                var extraWidth = section.Carriage.IsDoubleFace
                                     ? section.Carriage.GetExtraPanelWidthLeft()
                                     : section.Carriage.GetExtraPanelWidthBoth();

                DrawElevationB_Top(drawer, x, y, section.Height, section.GetBaseShelfDepth() + extraWidth, withComment, context);
            }

            // The left half draws dimensions only when the caller asks. DrawFrontDoubleFace passes
            // false; DrawFrontSingleFaceRight passes true.
            if (showDimensions)
            {
                DrawFrontShelfDimensions(drawer, x, y, groupShelf, section, TextAlign.Right);
            }

            drawer.IsYMirror = false;
            drawer.Restore();
        }

        private void DrawElevationB_Right(IGraphics2D drawer, ElevationContext context, float x, float y, bool withComment)
        {
            var section    = context.Section;
            var groupShelf = section.GetGroupShelf();

            // No mirroring here, so the shelves extend to the right of x + 1. Shelf dimensions are
            // always requested, though DrawElevationB_ShelfDimensions still checks the canvas
            // option.
            groupShelf.DrawElevationB(drawer, section.Carriage.System, x + 1, y, section, Shelf.ShelfSide.Left, false);

            if (Section.HasTop(section))
            {
                var extraWidth = section.Carriage.IsDoubleFace
                                     ? section.Carriage.GetExtraPanelWidthRight()
                                     : section.Carriage.GetExtraPanelWidthBoth();

                DrawElevationB_Top(drawer, x, y, section.Height, section.GetBaseShelfDepth() + extraWidth, withComment, context);
            }

            DrawFrontShelfDimensions(drawer, x, y, groupShelf, section, TextAlign.Left);
        }

        private void DrawElevationB_ShelfDimensions(IGraphics2D drawer, float x, float y, float width, float offsetY,
                                                    TextAlign  textAlign)
        {
            if (!CanvasOptions.Main.ShowDimensions)
            {
                return;
            }

            // The nominal dimension spans width + 1 from x and sits 8 beyond offsetY. The actual
            // dimension spans width from x + 1 at offsetY, so the two stack without overlapping.
            DrawingHelper.DrawHorzDimension(drawer,
                                            x, y, width + 1, offsetY + 8, (width + 1) / 2 + 4, false, textAlign,
                                            "\r\n[NOMINAL]", false);

            DrawingHelper.DrawHorzDimension(drawer, x + 1, y, width, offsetY, width / 2 + 4, false, textAlign,
                                            "\r\n[ACTUAL]",
                                            false);
        }

        private void DrawElevationB_Top(IGraphics2D drawer, float x, float y, float sectionWidth, float width,
                                        bool       withComment, ElevationContext context)
        {
            var section = context.Section;
            var topShelf = GetTopShelf(section);

            // The top is placed at y plus the top shelf's own reported position, not at the
            // section's shelving height.
            topShelf.DrawFront(drawer, x, y + topShelf.GetTopPosition(), context.Section, Shelf.ShelfSide.Left);

            if (withComment)
            {
                // The circled legend is centred over the given width at the shelving height and
                // shows the top shelf's description.
                Parts.Instance.DrawCircleCommentLegend(drawer, x + width / 2, y + section.ShelvingHeight.Value,
                                                       topShelf.Description());
            }
        }

        #endregion

        public void DrawFrame(IGraphics2D drawer, Section section, float x, float y)
        {
            // Single-face carriages take the frame position from the carriage's SFClosedSide: the
            // left edge, or the right edge less the 2-unit frame width. Other values draw nothing.
            // Double-face frames are centred, at x + Width / 2 - 1.
            if (!section.Carriage.IsDoubleFace)
            {
                switch (section.Carriage.SFClosedSide.Value)
                {
                    case ClosingSide.Side.Left:
                        DrawFrame(drawer, x, y, section.Height);
                        break;

                    case ClosingSide.Side.Right:
                        DrawFrame(drawer, x + section.Width - 2, y, section.Height);
                        break;
                }

                return;
            }

            DrawFrame(drawer, x + section.Width / 2 - 1, y, section.Height);
        }

        private void DrawFrame(IGraphics2D drawer, float x, float y, float length)
        {
            // A 2-wide bar of the given length, with 2 by 2 squares overlaid at both ends to mark
            // the frame ends.
            drawer.DrawRectangle(x, y, 2, length, Color.Black, Color.White);
            drawer.DrawRectangle(x, y, 2, 2, Color.Black, Color.White);
            drawer.DrawRectangle(x, y + length - 2, 2, 2, Color.Black, Color.White);
        }

        private void DrawFrontDoubleFace(IGraphics2D drawer, ElevationContext context)
        {
            var offsetX = 0f;
            var width = context.Section.Carriage.GetCarriageWidth();
            // The floor-fixed overall dimension starts at -0.1875 and spans 2 plus two base
            // depths, one per face.
            if (System.IsFixedOnFloor())
            {
                DrawingHelper.DrawHorzDimension(drawer,
                                                -0.1875f, 0,
                                                2 + context.Section.GetBaseShelfDepth()*2, -5, 0.001f, true,
                                                TextAlign.Center);
            }

            // The frame is centred on half the carriage width, and both halves are drawn outward
            // from that line.
            offsetX += context.Section.Carriage.GetCarriageWidth() / 2;

            DrawElevationB_Frame(drawer, context.Section, offsetX, 0);
            if (context.Section.ShowFront())
            {
                DrawElevationB_Left(drawer, context, offsetX, 0.0f, true, false);
                DrawElevationB_Right(drawer, context, offsetX, 0.0f, false);
            }
            else
            {
                DrawElevationB_Left(drawer, context, offsetX, 0.0f, true,false);
                DrawElevationB_Right(drawer, context, offsetX, 0.0f, false);
            }

            

            // The gusset is drawn twice: once mirrored about offsetX without a legend, then once
            // unmirrored with a legend. Each is width / 2 - 1 long, for example 18 when the
            // carriage width is 38.
            if (HasElevationB_Gusset(context.Section))
            {
                drawer.Save();
                drawer.MirrorAxisY(offsetX);
                DrawElevationB_Gusset(drawer, context.Section, offsetX, width / 2 - 1, false);
                drawer.Restore();
                DrawElevationB_Gusset(drawer, context.Section, offsetX, width / 2 - 1, true);
            }
        }

        private void DrawFrontShelfDimensions(IGraphics2D    drawer, float x, float y, GroupShelf groupShelf,
                                              Section     section,
                                              TextAlign alignment)
        {
            // Calculates shelf dimensions to the left.
            var shelf = groupShelf.GetShelfs().Last;

            // GetShelfs().Last may be null when the group has no shelves; the dimension is then
            // skipped.
            if (shelf != null)
            {
                DrawElevationB_ShelfDimensions(drawer, x, y + shelf.Position, section.GetShelfDepth(), 4, alignment);
            }

            // Calculates shelf dimensions to the right.
            if (section.GetShelfDepth() == section.GetBaseShelfDepth())
            {
                // When both depths are equal, the second dimension would repeat the first, so it
                // is skipped.
                return;
            }

            shelf = groupShelf.GetShelfs().First;

            if (shelf != null)
            {
                DrawElevationB_ShelfDimensions(drawer, x, y + shelf.Position, section.GetBaseShelfDepth(), 8, alignment);
            }
        }

        private void DrawFrontSingleFace(IGraphics2D drawer, ElevationContext context)
        {
            // Closing values other than Left or Right draw nothing in single-face mode.
            switch (context.Section.ClosingSide.Value)
            {
                case ClosingSide.Side.Left:
                    DrawFrontSingleFaceLeft(drawer, context);
                    break;

                case ClosingSide.Side.Right:
                    DrawFrontSingleFaceRight(drawer, context);
                    break;
            }
        }

        private void DrawFrontSingleFaceLeft(IGraphics2D drawer, ElevationContext context)
        {
            var offsetX = 0f;
            var width = context.Section.Carriage.GetCarriageWidth();
            if (System.IsFixedOnFloor())
            {
                // The floor-fixed overall dimension spans 2 plus one base depth, starting at 0.
                DrawingHelper.DrawHorzDimension(drawer,
                                                offsetX, 0,
                                                2 + context.Section.GetBaseShelfDepth(), -5, 0.001f, true,
                                                TextAlign.Center);
            }

            // The frame is centred at 1, so its 2-wide body spans 0 to 2 and the shelves start at
            // its right edge.
            offsetX += 1;

            DrawElevationB_Frame(drawer, context.Section, offsetX, 0);
            DrawElevationB_Right(drawer, context, offsetX, 0.0f, true);
        
			if (HasElevationB_Gusset(context.Section))
			{
				// The gusset runs one unit short of the carriage width, for example 37 for a width
				// of 38.
				DrawElevationB_Gusset(drawer, context.Section, offsetX, width - 1, true);
            }
		}

        private void DrawFrontSingleFaceRight(IGraphics2D drawer, ElevationContext context)
        {
            var width = context.Section.Carriage.GetCarriageWidth();
            var depth = context.Section.GetBaseShelfDepth();
            var offsetX = 0f;
            
            if (System.IsFixedOnFloor())
            {
                DrawingHelper.DrawHorzDimension(drawer,
                                                offsetX, 0,
                                                2 + depth, -5, 0.001f, true,
                                                TextAlign.Center);
            }

            // The frame sits past the shelf depth, for example at 13 for a depth of 12, so the
            // mirrored shelves extend left back towards 0.
            offsetX += depth +1;

            DrawElevationB_Frame(drawer, context.Section, offsetX, 0);
            DrawElevationB_Left(drawer, context, offsetX, 0f, true, true);
            
            if (HasElevationB_Gusset(context.Section))
            {
                drawer.Save();
                // The gusset is mirrored about the frame like the left-hand shelves. IsYMirror is
                // set only around that call.
                drawer.MirrorAxisY(offsetX);
                drawer.IsYMirror = true;
                DrawElevationB_Gusset(drawer, context.Section, offsetX, width - 1, true);
                drawer.IsYMirror = false;
                drawer.Restore();
            }
        }

        private void DrawSideKickStrip(IGraphics2D drawer, GroupShelf groupShelf)
        {
            // Kick strip labels appear only on floor-fixed systems that have at least one shelf.
            if (!System.IsFixedOnFloor())
            {
                return;
            }

            var shelf = groupShelf.Shelfs.FirstOrDefault();

            if (shelf == null)
            {
                return;
            }

            // The label reads "KICKSTRIP " followed by the first shelf's kick strip size,
            // formatted by Measure.
            var height = shelf.GetKickStripSize();
            var prefix = "KICKSTRIP " + Measure.Format(height);
            DrawingHelper.DrawCircledComment(drawer, 5, 1.5f, 0, -5, prefix);
        }

        /// <summary>
        /// Systems that are not Stationary, or that are Stationary but not fixed on the floor,
        /// always get gussets. Only a Stationary, floor-fixed system depends on an explicit gusset
        /// setting or the GussetCommand default.
        /// </summary>
        private static bool HasGussetsSystem(BaseSystem system)
        {
            if (!system.GetBoolean("Stationary"))
            {
                return true;
            }

            if (!system.IsFixedOnFloor())
            {
                return true;
            }

            return GussetCommand.IsGussetSet(system) || GussetCommand.HasGussetDefault(system);
        }

        private void RenderFrame(IDrawer3D drawer, Section section, float x)
        {
            var height    = section.ShelvingHeight.Value;
            // The frame is built from the section's depth, its shelving height, the tie-rod check
            // and the close-back flag, then rendered at the given x with no other offsets.
            Frame frame = Frame.Create(section.Height, 0, height, Frame.IsFrameTA(section), section.CloseBack.Value);

            frame.Render(drawer, x, 0, 0, 0, 0, 0);
        }

        private void RenderFullBack(IDrawer3D drawer, Section section)
        {
            // Double-face carriages never render a full back, matching the BOM, which never adds a
            // full back line for them.
            if (section.Carriage.IsDoubleFace)
            {
                return;
            }

            BackPanel.Render(drawer, section);
        }

        private void RenderSections(IDrawer3D drawer, Carriage carriage)
        {
            // Checked once per carriage. When true, per-section gussets are skipped and one
            // textile gusset render follows the loop.
            var isTADITextileSupport = HasTextileGussets(carriage);
            var offsetY              = 0f;

            foreach (var section in carriage.Sections)
            {
                drawer.Save();
                drawer.Translate(0, offsetY, 0);
                Render(drawer, section);

                // This path also restores the drawer and advances offsetY before continuing, so
                // later sections stay positioned the same as on the ordinary path.
                if (isTADITextileSupport)
                {
                    offsetY += section.Height;
                    drawer.Restore();
                    continue;
                }
                
                // Ordinary gussets use the section's system and are drawn inside the section's
                // translation.
                if (HasGussets(section.GetSystem()))
                {
                    Gusset.Render(drawer, section);
                }
                drawer.Restore();

                offsetY += section.Height;
            }

            if (isTADITextileSupport)
            {
                TextileSupportGusset.Render(drawer, carriage);
            }
        }

        /// <summary>
        /// The parameter named section is a Carriage.
        /// </summary>
        private void RenderWoodTops(IDrawer3D drawer, Carriage section)
        {
            if (!section.HasWoodTop())
            {
                return;
            }

            drawer.Save();
            // The wood top is placed at the shelving height with the system's wood panel material.
            // It spans the carriage width by GetCarriageLength2 and is 1.1875 thick.
            drawer.Translate(0, 0, section.ShelvingHeight.Value);
            drawer.SetMaterial(section.System.GetWoodPanelTexture().Material3D);
            drawer.DrawCube(0, 0, 0, section.GetCarriageWidth(), section.GetCarriageLength2(),
                            1.1875f);
            drawer.Restore();
        }
    }
}
