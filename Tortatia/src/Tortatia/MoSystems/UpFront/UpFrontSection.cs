/*
 * Wraps a private Section that describes an up-front unit mounted on a carriage's front panel, for
 * drawing, selection and validation. SetParent must run before the other members, because it
 * stores the carriage and links Options to the system's UpFrontOptions. GetSection refreshes the
 * inner section from the carriage and the options on every call, so every draw and size query sees
 * current values. The unit exists only when the option flag is set on a front face; otherwise it
 * has zero depth and Validate skips it.
 */
using System.Drawing;
using Foundation;
using Foundation.Canvas;
using Foundation.Windows;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoSystems.UpFront
{
    public class UpFrontSection
    {
        public bool Exists {
            get {
                return Options.Value.Exists & IsFront;
            }
        }

        public bool IsSelected {get; set;} = false;
        /// <summary>
        /// Owned by this object and rebuilt in place by GetSection; a GroupShelfID of -1 marks it
        /// as not yet linked to a shelf group.
        /// </summary>
        private readonly Section Section = new();
        private Carriage Carriage;
        public int GroupShelfID;

        public CustomOption<UpFrontOptions> Options = new();
        public bool IsFront;
        /// <summary>
        /// The last rectangle drawn by DrawLayout, used as the hit area for SelectObject.
        /// </summary>
        private RectangleF Zone;

        public UpFrontSection()
        {
            Section.GroupShelfID = -1;
        }

        /// <summary>
        /// Copies only the options; carriage, face, selection and shelf group are not copied.
        /// </summary>
        public void Copy(UpFrontSection source)
        {
            Options.Copy(source.Options);
        }

        public void DrawElevationShelves(IGraphics2D drawer, float x, float y, UpFrontElevationContext context)
        {
            GroupShelf groupShelf = GetSection().GetGroupShelf();
            float width = GetUpFrontDepth();
            float height = GetUpFrontHeight();

            drawer.DrawRectangle(x, y, width, height, Color.Black, Color.DarkGray);

            groupShelf.DrawSide(drawer, context, x, y);
        }

        public void DrawFront(IGraphics2D drawer, float x, float y, float width, float height, UpFrontElevationContext context)
        {
            DrawElevationShelves(drawer, x, y, context);

            UpFrontDrawer2D.DrawFront(drawer, Section.GetSystem(), x, y, width, height);
        }

        public void DrawLayout(IGraphics2D drawer, float x, float y)
        {
            GroupShelf groupShelf = GetSection().GetGroupShelf();
            float width = Carriage.FrontPanel.GetWidth();
            float depth = GetUpFrontDepth();

            Zone = new RectangleF(x, y, width, depth);
            drawer.DrawRectangle(x, y, width, depth, Color.Black, groupShelf.GetColor());
            drawer.DrawRectangle(x, y, width, depth);
            drawer.DrawText(x + width / 2, y + depth / 2, groupShelf.GetName());

            // A selected unit gets a translucent blue and then a translucent green overlay on top
            // of its layout.
            if (!IsSelected) { return; }

            drawer.DrawRectangle(x, y, width, depth, Color.Black, Color.FromArgb(60, 0, 0, 255));
            drawer.DrawRectangle(x, y, width, depth, Color.Black, Color.FromArgb(120, 0, 255, 0));
        }

        public void DrawSide(IGraphics2D drawer, FrontRearPanel panel, float x, float y, bool sideA)
        {
            float carriageHeight = GetSection().Carriage.CarriageHeight();
            float upFrontDepth = GetUpFrontDepth();
            float height = GetUpFrontHeight();
            float frontRearPanelDepth = panel.GetDepth();

            // The mirror for side A is undone by Restore, so it does not affect later drawing.
            drawer.Save();

            if (sideA)
            {
                drawer.MirrorAxisY(x);
            }

            // Shifted left by the panel depth so the unit is drawn in front of the panel.
            drawer.DrawRectangle(x - frontRearPanelDepth, y, upFrontDepth, height, Color.Black, System.Drawing.Color.White);

            UpFrontDrawer2D.DrawSide(drawer, x - frontRearPanelDepth, y, upFrontDepth, carriageHeight, panel.Depth);

            drawer.Restore();
        }

        public Section GetSection()
        {
            UpdateGroupShelfID();

            // Each call re-parents the section and resets its closing side, height, depth and
            // shelving from the current carriage and options.
            Section.SetParent(Carriage);
            Section.ClosingSide.SetCustomValue(ClosingSide.Side.Left);
            Section.HasUpFront = true;
            Section.ShelvingHeight.Custom = false;
            Section.ShelvingHeight.SetCustomValue(Carriage.FrontPanel.Height);
            Section.SetCustomDepth(Options.Value.Depth);

            // The CabinetStyle shelving choice forces cabinet-style shelving; an existing
            // CabinetStyle shelving is kept so its state is not lost.
            if (Options.Value.Shelving.Equals(UpFrontOptions.ShelvingEnum.CabinetStyle))
            {
                // A missing shelving, or one not named CabinetStyle, is replaced; an existing
                // CabinetStyle shelving is kept.
                if (Section.CustomShelving == null)
                {
                    Section.CustomShelving = CreateCabinetShelving();
                }
                else if (Section.CustomShelving.GetName() != "CabinetStyle")
                {
                    Section.CustomShelving = CreateCabinetShelving();
                }
            }

            // The section's height is set to the carriage width.
            Section.Height = Carriage.GetCarriageWidth();

            return Section;
        }

        public float GetUpFrontDepth()
        {
            if (!Exists) { return 0; }

            // Adds 0.125 to the configured depth, so a depth of 12 gives 12.125; a unit that does
            // not exist reports 0.
            return Options.Value.Depth + 0.125f;
        }

        public float GetUpFrontHeight()
        {
            return GetSection().Carriage.FrontPanel.Height;
        }

        public float GetUpFrontWidth()
        {
            return GetSection().Carriage.FrontPanel.GetWidth();
        }

        public void SelectObject(float x, float y)
        {
            // A hit sets IsSelected; a miss leaves it as it was.
            if (Zone.Contains(x, y)) { IsSelected = true; }
        }

        public void SetParent(Carriage carriage, bool isFront)
        {
            Carriage = carriage;
            var genericSystem = carriage.System as GenericSystem;
            // The unit's options inherit from the system's UpFrontOptions.
            Options.SetParent(genericSystem.UpFrontOptions);

            IsFront = isFront;
        }

        public void Validate()
        {
            if (!Exists) { return; }

            // One message covers all three limits, and only the first limit exceeded is reported.
            string errorMessage = string.Format(Globalization.GetText("{0}: The maximum size of a SpaceFront is 88\"H x 30\"W x 15\"D"), Carriage.System.GetName());

            if (GetUpFrontHeight() > 88)
            {
                MessageManager.Instance.AddError(errorMessage);
                return;
            }

            if (GetUpFrontWidth() > 30)
            {
                MessageManager.Instance.AddError(errorMessage);
                return;
            }

            // The depth is floored before comparing. A configured depth of 15 gives 15.125,
            // floored to 15, which passes; a depth of 15.9 gives 16.025, floored to 16, which
            // fails.
            if (MathService.Floor(GetUpFrontDepth()) > 15)
            {
                MessageManager.Instance.AddError(errorMessage);
                return;
            }
        }

        private AbstractShelving CreateCabinetShelving()
        {
            CabinetStyle.CabinetStyleShelving styleShelving = new();

            styleShelving.InitializeSystemSimple(Section.GetSystem());

            return styleShelving;
        }

        /// <summary>
        /// On the first call the section takes this object's GroupShelfID (5 becomes 5). After that
        /// the section's id wins: if it changes to 7, the field becomes 7 on the next call.
        /// </summary>
        private void UpdateGroupShelfID()
        {
            if (Section.GroupShelfID == -1)
            {
                Section.GroupShelfID = GroupShelfID;
                return;
            }

            GroupShelfID = Section.GroupShelfID;
        }
    }
}
