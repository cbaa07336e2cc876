/*
 * Extrudes a concrete gusset profile for a section, chosen by whether the section is double faced
 * and by its closing side. The last section of a carriage gets a second gusset raised by the
 * section height. Every profile is as wide as the carriage, and its height comes from
 * GussetCommand minus 1.5.
 */
using Foundation.Drawing3D;
using Tortatia.Products.Shared;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor {
    public class Gusset {

        #region Constructors

        public static void Render(IDrawer3D G3D, Section Section) {
            RenderGussetConcrete(G3D, Section);

            // Compares by reference with the carriage's last section, so only one section per
            // carriage gets the extra top gusset.
            if (Section == Section.Carriage.Sections.Last) {
                G3D.Save();
                // The translate sits inside Save and Restore, so the offset drops once the second
                // gusset is drawn.
                G3D.Translate(0, Section.Height, 0);
                RenderGussetConcrete(G3D, Section);
                G3D.Restore();
            }
        }

        #endregion

        #region Helpers

        private static float GetGussetHeight(Section Section) {
            // A GussetCommand height of 12 gives a profile height of 10.5.
            return GussetCommand.GetGussetHeight(Section.GetSystem()) - 1.5f;
        }

        private static void RenderGussetConcrete(IDrawer3D G3D, Section Section) {
            // A double-faced section always gets the symmetric profile, and the closing side is
            // never read.
            if (Section.IsDoubleFace()) {
                RenderGussetConcreteMiddle(G3D, Section);
                return;
            }

            // A closing side other than Left or Right draws nothing.
            switch (Section.ClosingSide.Value) {
                case ClosingSide.Side.Left:
                    RenderGussetConcreteLeft(G3D, Section);
                    break;
                case ClosingSide.Side.Right:
                    RenderGussetConcreteRight(G3D, Section);
                    break;
            }
        }

        private static void RenderGussetConcreteLeft(IDrawer3D G3D, Section Section) {
            SketchPath P = new SketchPath();

            float W = Section.Carriage.GetCarriageWidth();

            // With W = 24 and height G, the outline runs (0,0), (24,0), (24,1.75), (2,G), (0,G):
            // full height over the first 2 units, sloping down to 1.75 at the far end.
            P.Add(0, 0);

            P.Add(W, 0);

            P.Add(W, 1.75f);

            P.Add(2, GetGussetHeight(Section));

            P.Add(0, GetGussetHeight(Section));

            G3D.Save();

            G3D.Rotate(90, 1, 0, 0);

            Extrusion.Create(P).Render(G3D);

            G3D.Restore();
        }

        private static void RenderGussetConcreteMiddle(IDrawer3D G3D, Section Section) {
            SketchPath P = new SketchPath();

            float W = Section.Carriage.GetCarriageWidth();

            P.Add(0, 0);

            P.Add(W, 0);

            P.Add(W, 1.75f);

            // The peak is 2 units wide and centred; W = 24 puts it between 11 and 13, with both
            // ends at 1.75.
            P.Add((W / 2) + 1, GetGussetHeight(Section));

            P.Add((W / 2) - 1, GetGussetHeight(Section));

            P.Add(0, 1.75f);

            G3D.Save();

            G3D.Rotate(90, 1, 0, 0);

            Extrusion.Create(P).Render(G3D);

            G3D.Restore();
        }

        private static void RenderGussetConcreteRight(IDrawer3D G3D, Section Section) {
            SketchPath P = new SketchPath();

            float W = Section.Carriage.GetCarriageWidth();

            P.Add(0, 0);

            P.Add(W, 0);

            // Mirror of the left profile: full height from W - 2 to W, sloping to 1.75 at x = 0.
            P.Add(W, GetGussetHeight(Section));

            P.Add(W - 2, GetGussetHeight(Section));

            P.Add(0, 1.75f);

            G3D.Save();

            G3D.Rotate(90, 1, 0, 0);

            Extrusion.Create(P).Render(G3D);

            G3D.Restore();
        }

        #endregion

    }

}
