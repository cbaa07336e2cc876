/*
 * Recessed-tube textile support. It shares a single tube between the two faces of a double-face
 * section when a facing support exists. Its tube length is the floored width less 2.875, it is
 * shifted by the recessed offset from TextileSupportGeometry, and it uses the recessed end-piece
 * profiles.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Tortatia.MoSystems.Galrotor
{
    public class TextileSupportRecessed : TextileSupportShelf
    {
        public const string ID = "AETEXREC";

        public TextileSupportRecessed()
        {
            ConfigShelf(ID, "RECESSED TUBES - TEXTILE SUPPORT", TotalHeight);
            ImageLink = "Tortatia/Resources/Shelves/AETEXREC.png";
        }

        protected override float TubeLengthReduction
        {
            // The tube length is floor(width) - 2.875, so a 36 width gives 33.125.
            get => 2.875f;
        }

        protected override string TubeFormat
        {
            get => "10.210.500.{0:8TH}";

        }

        protected override bool SharesTubesBetweenFaces
        {
            get => true;
        }

        protected override float Shift
        {
            get => TextileSupportGeometry.GetRecessedShift();
        }

        protected override List<(PointF[] Profile, float Protrusion, float Boss)> GetEndPieces(PointF tube)
        {
            return TextileSupportGeometry.GetRecessedEndPieces(tube);
        }
    }
}
