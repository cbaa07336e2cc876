/*
 * Standard-tube textile support. Each face keeps its own two tubes, there is no horizontal shift,
 * the tube length is the floored width less 0.75, and it uses the standard end-piece profiles.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Tortatia.MoSystems.Galrotor
{
    public class TextileSupportStandard : TextileSupportShelf
    {
        public const string ID = "AETEXSTD";

        public TextileSupportStandard()
        {
            ConfigShelf(ID, "STANDARD TUBES - TEXTILE SUPPORT", TotalHeight);
            ImageLink = "Tortatia/Resources/Shelves/AETEXSTD.png";
        }

        protected override float TubeLengthReduction
        {
            // The tube length is floor(width) - 0.75, so a 36 width gives 35.25.
            get => 0.75f;
        }

        protected override string TubeFormat
        {
            get => "10.210.510.{0:8TH}";

        }

        protected override bool SharesTubesBetweenFaces
        {
            // Because tubes are never shared, the tube count stays at two and support positions
            // ignore the opposite face.
            get => false;
        }

        protected override float Shift
        {
            get => 0;
        }

        protected override List<(PointF[] Profile, float Protrusion, float Boss)> GetEndPieces(PointF tube)
        {
            return TextileSupportGeometry.GetEndPieces(tube);
        }
    }
}
