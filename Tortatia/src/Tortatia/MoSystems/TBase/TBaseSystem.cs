/*
 * Represents a deprecated T-Base system loaded through the plugin base with its identifier. Every
 * validation reports an error, and drawing shows only the zone outline with a centered deprecation
 * notice.
 */
using Foundation.Canvas;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoSystems.TBase
{
    public class TBaseSystem : PluginSystem
    {
        public TBaseSystem() : base("Tortatia.Galrotor.TBase.System")
        {

        }

        public override void Validate()
        {
            MessageManager.Instance.AddError("Deprecated T-Base System Format");
        }

        protected override void DrawPlan(IGraphics2D drawer)
        {
            drawer.DrawRectangle(0, 0, Zone.Width, Zone.Height);
            drawer.DrawText(Zone.Width / 2, Zone.Height / 2, "Deprecated T-Base System Format", false, TextAlign.Center, TextAlign.Center);
        }
    }
}
