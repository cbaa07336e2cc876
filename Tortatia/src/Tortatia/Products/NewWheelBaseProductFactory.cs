/*
 * Registers a WheelBase product definition in a library, together with the named choice lists that
 * its properties point to. AppendToLibrary first adds six lists through AppendNamedChoices and
 * then adds the ProductDef built by Create_WheelBase, whose ReferenceChoice entries name those
 * lists. The Color property instead names StandardColors, which comes from NamedChoicesFactory.
 * Several properties offer a different list depending on conditions written as strings over other
 * properties, such as Base and Shelving.
 */
using Tortatia.MoDesigner.Products;

namespace Tortatia.Products
{
    static class NewWheelBaseProductFactory
    {
        public static void AppendToLibrary(Tortatia.MoDesigner.Library library)
        {
            // The lists are added first, so the names they register are in the library before the
            // product that refers to them.
            AppendChoices(library);

            library.ProductDefs.Add(Create_WheelBase());
        }
        static void AppendChoices(Tortatia.MoDesigner.Library library)
        {
            // Each Choice takes a key first and a display text second. The keys are what
            // conditions such as Base == 'Closed' and the property defaults compare against.
            library.AppendNamedChoices("WheelBase.Bases", new[] 
            {
                new Choice("Closed", "Closed"),
                new Choice("Opened", "Opened"),
            });
            library.AppendNamedChoices("Shelvings", new[] 
            {
                new Choice("Galrotor", "Galrotor® - Cantilever"),
                new Choice("SmartShelf", "SmartShelf - 4-Posts Hybrid"),
            });

            library.AppendNamedChoices("SmartShelf.ShelfSupports", new[] 
            {
                new Choice("B2BSupported", "Back-to-Back Supported"),
                new Choice("B2BHooked", "Back-to-Back Hooked"),
                new Choice("FDHooked", "Full Depth Hooked"),
                new Choice("FDSupported18", "Full Depth Supported (18 gauge)"),
                new Choice("FDSupported22", "Full Depth Supported (20 gauge)"),
            });
            // Galrotor.ShelfSupports and Galrotor.Shelfs each hold one entry, so while Shelving is
            // Galrotor, both ShelfSupport and ShelfType have a single possible value.
            library.AppendNamedChoices("Galrotor.ShelfSupports", new[] 
            {
                new Choice("Galrotor", "Galrotor"),
            });

            library.AppendNamedChoices("SmartShelf.Shelfs", new[] 
            {
                new Choice("QS", "QS Plain Shelf"),
                new Choice("QSC", "QSC Slotted Boxed Shelf"),
            });
            library.AppendNamedChoices("Galrotor.Shelfs", new[] 
            {
                new Choice("LS36A", "LS36A Plain Shelf"),
            });
        }
        static ProductDef Create_WheelBase()
        {
            var productDef = new ProductDef{ Name = "WheelBase", Title = "Wheel Base" };

            // Base defaults to Closed, a key in WheelBase.Bases. The Shelving conditions test
            // exactly the two keys Closed and Opened.
            productDef.AddPropertyDef<string>("Base", "Closed").AddChoice(new ReferenceChoice("WheelBase.Bases"));

            // With Base Closed only Galrotor is offered, while Opened allows both shelvings. The
            // default Galrotor is valid under either condition.
            productDef.AddPropertyDef<string>("Shelving", "Galrotor")
            .AddChoice(new IfChoice("Base == 'Closed'", new FilterChoice(new ReferenceChoice("Shelvings"), new[] { "Galrotor" })))
            .AddChoice(new IfChoice("Base == 'Opened'", new FilterChoice(new ReferenceChoice("Shelvings"), new[] { "Galrotor", "SmartShelf" })));

            // The options offered depend on the value of Shelving. The default Galrotor is the
            // only entry in Galrotor.ShelfSupports.
            productDef.AddPropertyDef<string>("ShelfSupport", "Galrotor")
            .AddChoice(new IfChoice("Shelving == 'Galrotor'", new ReferenceChoice("Galrotor.ShelfSupports")))
            .AddChoice(new IfChoice("Shelving == 'SmartShelf'", new ReferenceChoice("SmartShelf.ShelfSupports")));

            // The first two arguments of MeasureChoices both equal the default of 60.
            productDef.AddPropertyDef<int>("ShelvingHeight", 60).AddChoice(new MeasureChoices(60, 60, 1));

            productDef.AddPropertyDef<int>("Tiers", 0).AddChoice(new TiersChoices(0, 10, 1));

            // The default LS36A belongs to Galrotor.Shelfs, which matches the default Shelving.
            productDef.AddPropertyDef<string>("ShelfType", "LS36A").AddChoice(new IfChoice("Shelving == 'Galrotor'", new ReferenceChoice("Galrotor.Shelfs")))
            .AddChoice(new IfChoice("Shelving == 'SmartShelf'", new ReferenceChoice("SmartShelf.Shelfs")));

            // The default of 8 equals the first argument of MeasureChoices(8, 15, 1), just as the
            // Tiers default of 0 equals the first argument of TiersChoices(0, 10, 1).
            productDef.AddPropertyDef<int>("ShelfDepth", 8).AddChoice(new MeasureChoices(8, 15, 1));

            productDef.AddPropertyDef<bool>("Top", false).AddChoice(new BooleanChoices());

            productDef.AddPropertyDef<bool>("FrontPanel", false).AddChoice(new BooleanChoices());

            productDef.AddPropertyDef<bool>("RearPanel", false).AddChoice(new BooleanChoices());

            // StandardColors is appended by NamedChoicesFactory, not by this file.
            productDef.AddPropertyDef<string>("Color", "100.003").AddChoice(new ReferenceChoice("StandardColors"));

            // Dimensions and material are given as strings, not numbers. Width and Depth both use
            // the text Depth, Height uses the text 2, and Material uses the text Color, which
            // matches the name of the Color property above.
            Helper.AddElement3D<CubeElement3D>(productDef.ThreeD.Elements, e =>
            {
                e.Width = "Depth";
                e.Depth = "Depth";
                e.Height = "2";
                e.Material = "Color";
            });

            return productDef;
        }
    }
}
