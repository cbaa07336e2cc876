/*
 * Builds locker shelving out of section shelvings. The constructor fixes the option flags and
 * fills a table of twelve series/tier choices. Each section picks its choice by key through
 * SectionShelvingLeft and, on double-faced sections, SectionShelvingRight. The bill of materials
 * and the front and side drawings all delegate to the chosen entries, and the available depths and
 * heights are the union of what the entries report. The 3D view skips the entries' drawing code:
 * it draws each section as a box plus a thin face whose material is looked up from the same key.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;
using Utils.Core;
using Utils.Data;

namespace Tortatia.MoSystems.Lockers
{
    public class LockersShelving: AbstractShelving
    {
        public const string NAME = "Lockers";
		/// <summary>
		/// Keyed by the option string stored on a section, such as "code=Serie53,tiers=2". Every
		/// lookup below goes through this table, so a section whose key is missing cannot be
		/// calculated or drawn.
		/// </summary>
		private readonly Dictionary<string, SectionShelving> SectionShelvings = new Dictionary<string, SectionShelving>();

        /// <summary>
        /// Two series with one to six tiers each make the twelve table entries; their keys are the
        /// values a section's shelving option may hold.
        /// </summary>
        public LockersShelving()
        {
            SetOption("TopShelf", false);
            SetOption("WeldedFrames", false);
            SetOption("Panels", true);
            SetOption("FullBackPanels", false);
            SetOption("ClosingPartitions", false);
            SetOption("Doors", false);
            SetOption("SwayBrace", false);
            SetOption("KickStrip", false);
            SetOption("Levelers", true);
            SetOption("KickStripSameColor", false);
            SetOption("TexturedPanels", false);
            SetOption("FixedOnCarriage", true);
            SetOption("SectionShelving", true);
            AddSectionShelvings("code=Serie50,tiers=1", "Serie 50 (1 tier)", "50", 1);
            AddSectionShelvings("code=Serie50,tiers=2", "Serie 50 (2 tiers)", "50", 2);
            AddSectionShelvings("code=Serie50,tiers=3", "Serie 50 (3 tiers)", "50", 3);
            AddSectionShelvings("code=Serie50,tiers=4", "Serie 50 (4 tiers)", "50", 4);
            AddSectionShelvings("code=Serie50,tiers=5", "Serie 50 (5 tiers)", "50", 5);
            AddSectionShelvings("code=Serie50,tiers=6", "Serie 50 (6 tiers)", "50", 6);
            AddSectionShelvings("code=Serie53,tiers=1", "Serie 53 (1 tier)", "53", 1);
            AddSectionShelvings("code=Serie53,tiers=2", "Serie 53 (2 tiers)", "53", 2);
            AddSectionShelvings("code=Serie53,tiers=3", "Serie 53 (3 tiers)", "53", 3);
            AddSectionShelvings("code=Serie53,tiers=4", "Serie 53 (4 tiers)", "53", 4);
            AddSectionShelvings("code=Serie53,tiers=5", "Serie 53 (5 tiers)", "53", 5);
            AddSectionShelvings("code=Serie53,tiers=6", "Serie 53 (6 tiers)", "53", 6);
        }

        /// <summary>
        /// The key is also passed as the entry's name argument. Dictionary.Add throws if a key is
        /// added twice, so each series/tier pair must appear only once.
        /// </summary>
        private void AddSectionShelvings(string name, string description, string serie, int tiers)
        {
            SectionShelvings.Add(name, new LockersSectionShelving(name, description, serie, tiers));
        }

        /// <summary>
        /// Any exception while filling the BOM is passed on to the caller, so a bad option key
        /// surfaces as an error.
        /// </summary>
        public override void Calculate(BOM BOM, Carriage carriage)
        {
            try
            {
                // Each section adds its left-face items. A double-faced section adds a second set
                // from its right-face choice, so one section can mix two series or tier counts.
                foreach(Section section in carriage.Sections)
                {
                    GetSectionShelving(section.SectionShelvingLeft.Value).Calculate(BOM, section);
                    if (section.IsDoubleFace())
                    {
                        GetSectionShelving(section.SectionShelvingRight.Value).Calculate(BOM, section);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Always resolves the left option; the second face of a double-faced elevation is drawn
        /// with the right option in DrawFront.
        /// </summary>
        private SectionShelving GetSectionShelving(ElevationContext context)
        {
            return GetSectionShelving(context.Section.SectionShelvingLeft.Value);
        }

        /// <summary>
        /// Direct indexer: a key not in the table throws KeyNotFoundException, and a null key
        /// throws ArgumentNullException.
        /// </summary>
        private SectionShelving GetSectionShelving(string shelvingOption)
        {
            return SectionShelvings[shelvingOption];
        }

        public override string Description()
        {
            return NAME;
        }

        /// <summary>
        /// The second face is drawn after shifting by one shelf depth, so the two faces of a
        /// double-faced section sit side by side. Save and Restore keep that shift out of later
        /// drawing.
        /// </summary>
        public override void DrawFront(IGraphics2D G, ElevationContext context)
        {
            GetSectionShelving(context).DrawFront(G, context, true);
            if (context.Section.IsDoubleFace())
            {
                G.Save();
                G.TranslateRotate(context.Section.GetShelfDepth(), 0, 0);
                GetSectionShelving(context.Section.SectionShelvingRight.Value).DrawFront(G, context, true);
                G.Restore();
            }
        }

        /// <summary>
        /// Only the left choice draws the side view, even for double-faced sections.
        /// </summary>
        public override void DrawSide(IGraphics2D G, ElevationContext context)
        {
            GetSectionShelving(context).DrawSide(G, context, true);
        }

        /// <summary>
        /// Union of every entry's depths, kept in first-seen order; the Contains check lists a
        /// depth shared by several entries once.
        /// </summary>
        public override GenericCollection<float> GetAvailableDepths()
        {
            GenericCollection<float> result = new GenericCollection<float>();
            foreach(SectionShelving sectionShelving in SectionShelvings.Values)
            {
                foreach(float depth in sectionShelving.GetAvailableDepths())
                {
                    if (!result.Contains(depth))
                    {
                        result.Add(depth);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same union as the depths, taken over heights.
        /// </summary>
        public override GenericCollection<float> GetAvailableHeights()
        {
            GenericCollection<float> result = new GenericCollection<float>();
            foreach(SectionShelving sectionShelving in SectionShelvings.Values)
            {
                foreach(float height in sectionShelving.GetAvailableHeights())
                {
                    if (!result.Contains(height))
                    {
                        result.Add(height);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Keys the result by each entry's Name rather than by the table key, and Add throws if two
        /// entries share a Name.
        /// </summary>
        public override Dictionary<string, PropertyChoice> GetAvailableShelvingOptions()
        {
            Dictionary<string, PropertyChoice> result = new Dictionary<string, PropertyChoice>();
            foreach(string key in SectionShelvings.Keys)
            {
                SectionShelving sectionShelving = SectionShelvings[key];
                result.Add(sectionShelving.Name, new PropertyChoice(sectionShelving.ImageName, sectionShelving.Description));
            }
            return result;
        }

        /// <summary>
        /// Lockers are offered in a single width of 36.
        /// </summary>
        public override GenericCollection<float> GetAvailableWidths()
        {
            GenericCollection<float> result = new GenericCollection<float>();
            result.Add(36);
            return result;
        }

        public override float GetExtraFrontBack()
        {
            return 0;
        }

        public override string GetImageLink()
        {
            return "Tortatia/Resources/Shelving/Lockers.png";
        }

        public override string GetName()
        {
            return NAME;
        }

        /// <summary>
        /// The label comes from the entry, and an unknown option throws as in the lookup above.
        /// </summary>
        public override string GetShelvingOptionLabel(string shelvingOption)
        {
            return GetSectionShelving(shelvingOption).GetLabel();
        }

        /// <summary>
        /// Registers a single shared instance under NAME.
        /// </summary>
        public static void Initialize()
        {
			RegisterShelving(NAME, new LockersShelving());
        }

        /// <summary>
        /// Sections are stacked: after each one the origin moves by that section's Height along Y.
        /// The outer Save and Restore undo the accumulated moves.
        /// </summary>
        public override void Render(IDrawer3D G3D, Carriage carriage)
        {
            G3D.Save();
            foreach(Section section in carriage.Sections)
            {
                Render(G3D, section);
                G3D.Translate(0, section.Height, 0);
            }
            G3D.Restore();
        }

        public override void Render(IDrawer3D G3D, Section section)
        {
            // There are two orientations for the first face. Closed on the right or double-faced:
            // move by the section's Height along Y and turn −90° about Z. Otherwise: move one
            // shelf depth along X and turn +90°.
            if (section.Carriage.SFClosedSide.Value == ClosingSide.Side.Right || section.IsDoubleFace())
            {
                G3D.Save();
                G3D.Translate(0, section.Height, 0);
                G3D.Rotate(-90, 0, 0, 1);
                RenderSection(G3D, section, section.SectionShelvingLeft.Value);
                G3D.Restore();
            }
            else
            {
                G3D.Save();
                G3D.Translate(section.GetShelfDepth(), 0, 0);
                G3D.Rotate(90, 0, 0, 1);
                RenderSection(G3D, section, section.SectionShelvingLeft.Value);
                G3D.Restore();
            }
            // The second face of a double-faced section moves two shelf depths along X, turns
            // +90°, and uses the right-face choice.
            if (section.IsDoubleFace())
            {
                G3D.Save();
                G3D.Translate(section.GetShelfDepth() * 2, 0, 0);
                G3D.Rotate(90, 0, 0, 1);
                RenderSection(G3D, section, section.SectionShelvingRight.Value);
                G3D.Restore();
            }
        }

        /// <summary>
        /// Draws the body as a box of the section's Height by shelf depth by shelving height. It
        /// then draws a 0.1 thick slab at Y −0.1 in the material for this option, and the inner
        /// Save and Restore confine that material to the slab.
        /// </summary>
        private void RenderSection(IDrawer3D G3D, Section section, string shelvingOption)
        {
            G3D.DrawCube(0, 0, 0, section.Height, section.GetShelfDepth(), section.GetShelvingHeight());
            G3D.Save();
            G3D.SetMaterial(MoDrawMaterials.GetMaterial(shelvingOption));
            G3D.DrawCube(0, -0.1f, 0, section.Height, 0.1f, section.GetShelvingHeight());
            G3D.Restore();
        }
    }
}
