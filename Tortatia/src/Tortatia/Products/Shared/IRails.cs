using System.Drawing;
using Foundation.Canvas;
using Utils.Core;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// A system laid on floor rails: its rails, their drawing and the rear point the rail
    /// dimensions are measured from.
    /// </summary>
    public interface IRails
    {
        GenericCollection<Rail> GetRails();

        PointF GetRailsRearPoint();

        void DrawRail(IGraphics2D drawer);
    }
}
