using MoDesigner.Plugin.Common.SprinklerSystem.Property;
using Tortatia.Config.ClientProfile;
using Tortatia.Config.ClientProfile.Json;
using Tortatia.MoAssistant.Interactive;
using Tortatia.MoDesigner.Core.MoDrawItems;
using Tortatia.MoDesigner.Core.MoDrawItems.Presenters;
using Tortatia.MoDesigner.Core.MoDrawItems.Presenters.WireMeshPresenter.Connector;
using Tortatia.MoDesigner.Serializer;
using Tortatia.MoDraw.Core.CalculationHandlers.Base;
using Tortatia.MoDraw.Core.Interfaces;
using Tortatia.MoDraw.Core.Services.Shelving;
using Tortatia.MoDraw.Core.Services.Shelving.Shelf;
using Tortatia.MoDraw.Core.Services.Shelving.Shelf.MetalDeck;
using Tortatia.MoMoney;
using Tortatia.MoMoney.ConfiguratorProducts;
using Tortatia.MoPacks.BAHS;
using Tortatia.MoParts;
using Tortatia.MoSystems;
using Tortatia.MoSystems.ApplicationProgram;
using Tortatia.Products.Interface;
using Tortatia.Products.Products;
using MoDraw;
using MoDraw.Core.Dialog.SprinklerOption;
using Serilog;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// Box geometry of one slot. Slot lookups use X and Width to test the pointer horizontally, and
    /// Y and Height to find the slot's vertical centre.
    /// </summary>
    public class SubPanel
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Depth { get; set; }

        public SubPanel()
        {
        }

        public SubPanel(double x, double y, double z, double width, double height, double depth)
        {
            X = x;
            Y = y;
            Z = z;
            Width = width;
            Height = height;
            Depth = depth;
        }

        public override string ToString()
        {
            return $"X={X}, Y={Y}, Z={Z}, Width={Width}, Height={Height}, Depth={Depth}";
        }
    }
}
