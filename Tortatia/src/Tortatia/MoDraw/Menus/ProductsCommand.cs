/*
 * Builds the Products menu of the drawing editor: a tree of product-family submenus whose entries,
 * when chosen, create a system and hand it to MoDrawMain.Instance.AddSystem. Every submenu and
 * entry is a static field. Each is built once, during type initialization, by CreateMenu or
 * CreateProductMenu, which tie its enabled state to a MoClientAccess permission delegate. The
 * constructor only arranges those shared objects into groups separated by breaks, then adds a
 * template import entry last. Most entries call a SystemTemplate factory; a few construct a system
 * class directly, and AddFromTemplate loads one from a template chosen in a dialog.
 */
using Tortatia.MoDraw.Main;
using Tortatia.Products.BudCart;
using Tortatia.Products.CloneVegCart;
using Tortatia.Products.Shared;
using Tortatia.Products.WheelBase;
using System;
using Utils.UI;

namespace Tortatia.MoDraw.Menus
{
    /// <summary>
    /// Its children are the static fields declared below, so every instance of this class works
    /// with the same submenu and entry objects rather than creating its own.
    /// </summary>
    public class ProductsCommand : MenuCommand
    {
        /// <summary>
        /// Static field initializers complete before this body runs, so every submenu and entry it
        /// appends already exists and already has its permission delegate attached. The order of
        /// the Append calls is the order the user sees.
        /// </summary>
        public ProductsCommand()
        {
            var user = MoClient.MoClientProxy.Instance.ConnectedUser;

            // Only this top-level title goes through the localization table; submenu and entry
            // titles are literal strings passed to CreateMenu and CreateProductMenu.
            SetTitle(Foundation.Globalization.GetText("MoDrawForm.Products"));
            // The whole Products menu is gated by CanEditDocument, passed in the same form as the
            // per-product permission delegates that CreateMenu and CreateProductMenu receive.
            SetEnabled(MoClient.MoClientAccess.CanEditDocument);

            // AppendBreak splits the mobile entries into families, so moving an Append call across
            // a break moves that entry into a different visual group.
            MobileMenu.Append(MobileSmartGlide);
            MobileMenu.AppendBreak();
            MobileMenu.Append(MobileSmartSpaceManual);
            MobileMenu.Append(MobileSmartSpaceMechanical);
            MobileMenu.Append(MobileSmartSpacePowered);
            MobileMenu.AppendBreak();
            MobileMenu.Append(MobileTelletraMechanical);
            MobileMenu.AppendBreak();
            MobileMenu.Append(MobileSafeAisleSafest);
            MobileMenu.Append(MobileSafeAisleIntermediate);
            MobileMenu.Append(MobileSafeAisleBasic);
            MobileMenu.AppendBreak();
            MobileMenu.Append(MobileRackNRollMechanical);
            MobileMenu.Append(MobileRackNRollPowered);
            MobileMenu.AppendBreak();
            MobileMenu.Append(MobileGreenRakAgriculture4DMechanical);
            MobileMenu.Append(MobileGrowNRollMechanical);
            MobileMenu.Append(MobileBulkNRollMechanical);
            MobileMenu.AppendBreak();
            MobileMenu.Append(MobileHD16MA);
            MobileMenu.AppendBreak();
            MobileMenu.Append(MobileSafeRak32);
            MobileMenu.Append(MobileSafeRak32Gen2);
            MobileMenu.Append(MobileSafeRak60Gen2);

            // The submenu is appended to this menu only after its own entries have been added to
            // it.
            Append(MobileMenu);

            ShelvingMenu.Append(ShelvingSmartShelf);
            ShelvingMenu.Append(ShelvingGalrotor);
            ShelvingMenu.Append(ShelvingCabinetStyle);
            ShelvingMenu.Append(ShelvingBulkRak);
            ShelvingMenu.Append(ShelvingGrowRak);
            ShelvingMenu.Append(Shelving4DWideSpan);
            ShelvingMenu.Append(ShelvingGalrotorTBase);
            // HybriaCurve and RackingDalmeto sit in the shelving submenu even though their field
            // names lack the Shelving prefix.
            ShelvingMenu.Append(HybriaCurve);
            ShelvingMenu.Append(ShelvingHighBay);
            ShelvingMenu.Append(ShelvingLightDutyRacking);
            ShelvingMenu.Append(RackingDalmeto);

            Append(ShelvingMenu);
            // ShelvingWithDrawerMenu is appended with no entries added to it here; only its
            // permission delegate affects it.
            Append(ShelvingWithDrawerMenu);

            LockersMenu.Append(LockersEvidence);
            LockersMenu.Append(LockersPersonal);

            Append(LockersMenu);

            CabinetMenu.Append(LightDutyDrawer);
            CabinetMenu.Append(FlatFileCabinet);

            Append(CabinetMenu);
            // WorkbenchesMenu, like ShelvingWithDrawerMenu, is appended without any entries of its
            // own.
            Append(WorkbenchesMenu);

            HangingStorageScreenMenu.Append(HangingStorageScreenModulArt);
            HangingStorageScreenMenu.Append(HangingStorageScreenArtRackLateral);
            HangingStorageScreenMenu.Append(HangingStorageScreenPullOutStoragePanel);
            HangingStorageScreenMenu.Append(HangingStorageScreenStaticScreen);

            Append(HangingStorageScreenMenu);

            // Construction styles differ within this group. WheelBase, BudCart and CloneVegCart
            // build their system classes directly, while DryCart goes through a SystemTemplate
            // factory.
            CartsMenu.Append(WheelBase);
            CartsMenu.Append(DryCart);
            CartsMenu.Append(BudCart);
            CartsMenu.Append(CloneVegCart);

            Append(CartsMenu);

            // The bar break separates the product families from the template entry. That entry is
            // created directly rather than through CreateProductMenu, so it gets no permission
            // delegate of its own.
            AppendBarBreak();
            Append(new CustomMenuCommand("From Template ...", () => AddFromTemplate()));
        }

        /// <summary>
        /// Builds a submenu container. With no delegate, the command keeps MenuCommand's default
        /// enabled and visible behaviour. With a delegate, the enabled state follows it while
        /// visibility is pinned to true, so the permission changes whether the submenu is enabled,
        /// not whether it is visible.
        /// </summary>
        private static MenuCommand CreateMenu(string title, Func<bool> isEnabled = null)
        {
            MenuCommand m = new MenuCommand(title);
            if (isEnabled != null)
            {
                m.SetEnabled(isEnabled);
                m.SetVisible(() => true);
            }
            return m;
        }

        /// <summary>
        /// Applies the same gating as CreateMenu, plus a title fix-up. isEnabled() is invoked once,
        /// at creation, and if it returns true the "[Discontinued] " prefix is removed, so
        /// "[Discontinued] X" is shown as "X" to permitted users. Because creation happens in
        /// static initializers, this check reflects the permissions at type initialization; a later
        /// change alters the enabled state through the stored delegate but not the title.
        /// </summary>
        private static CustomMenuCommand CreateProductMenu(string title, Action action, Func<bool> isEnabled = null)
        {
            CustomMenuCommand m = new CustomMenuCommand(title, action);

            if (isEnabled != null)
            {
                m.SetEnabled(isEnabled);
                m.SetVisible(() => true);
                if (isEnabled())
                {
                    // Replace removes every occurrence, not only a leading one, and the match
                    // includes the trailing space. A title without that text is left unchanged.
                    m.SetTitle(title.Replace("[Discontinued] ", ""));
                }
            }

            return m;
        }

        /// <summary>
        /// Each Add method is a static handler bound to one entry through CreateProductMenu and
        /// runs each time that entry is chosen. This one uses the MoDesigner path instead of
        /// SystemTemplate, building the system from the "Cabinet.LightDutyDrawer" key string.
        /// </summary>
        private static void AddLightDutyDrawer()
        {
            MoDrawMain.Instance.AddSystem(new MoDesigner.MoDesignerSystem("Cabinet.LightDutyDrawer"));
        }
        private static void AddFlatFileCabinet()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateFlatFileCabinet());
        }



        /// <summary>
        /// Shows TemplateListForm modally. Cancelling the dialog, or confirming it with no template
        /// selected, returns without touching the drawing.
        /// </summary>
        private static void AddFromTemplate()
        {
            var source = new TemplateListForm();
            var result = source.ShowDialog();
            if (result != System.Windows.Forms.DialogResult.OK) return;
            if (source.Template == null) return;

            // Fetches the template's stored content through the connected client proxy, then
            // deserializes it with LoadFromData's second argument set to true and casts the result
            // to BaseSystem.
            var content = MoClient.MoClientProxy.Instance.OpenTemplate(source.Template);
            var system = MoDrawSerializer.Instance.LoadFromData(content, true) as BaseSystem;
            // AfterOpen runs before AddSystem, so the loaded system finishes its post-load setup
            // before it becomes part of the drawing.
            system.AfterOpen();

            MoDrawMain.Instance.AddSystem(system);
        }

        private static void AddHangingStorageScreenArtRackLateral()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateArtRack());
        }

        private static void AddHangingStorageScreenModulArt()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateModulArt());
        }

        private static void AddHangingStorageScreenPullOutStoragePanel()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreatePullout());
        }

        private static void AddHangingStorageScreenStaticScreen()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateWallMounted());
        }

        private static void AddMobileTelletraMechanical()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateTelletraMechanical());
        }

        private static void AddMobileSmartGlide()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateSmartGlide());
        }

        /// <summary>
        /// The Mechanical entry, labelled "8MA - 8,000 lb / 16,000 lb", is served by the
        /// CreateRackNRoll16 factory.
        /// </summary>
        private static void AddMobileRackNRollMechanical()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateRackNRoll16());
        }

        private static void AddMobileGrowNRollMechanical()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateGrowNRoll16());
        }

        private static void AddMobileGreenRakAgriculture4DMechanical()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateGreenRak());
        }

        /// <summary>
        /// Bound to the MobileBulkNRollMechanical entry, even though this handler's name has no
        /// Mechanical suffix.
        /// </summary>
        private static void AddMobileBulkNRoll()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateBulkNRoll());
        }

        private static void AddMobileRackNRollPowered()
        {
            System.Windows.Forms.MessageBox.Show("Not Available");
        }

        private static void AddMobileSafeAisleBasic()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateSafeAisleBasic());
        }
        private static void AddMobileSafeAisleIntermediate()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateSafeAisleIntermediate());
        }
        /// <summary>
        /// WheelBaseSystem, BudCartSystem and CloneVegCartSystem come from the product namespaces
        /// imported at the top and are constructed with new, so each call adds a fresh instance.
        /// </summary>
        private static void AddWheelBase()
        {
            MoDrawMain.Instance.AddSystem(new WheelBaseSystem());
        }
        private static void AddBudCart()
        {
            MoDrawMain.Instance.AddSystem(new BudCartSystem());
        }
        private static void AddCloneVegCart()
        {
            MoDrawMain.Instance.AddSystem(new CloneVegCartSystem());
        }

        private static void AddMobileSafeAisleSafest()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateSafeAisle_Safest());
        }

        /// <summary>
        /// Backs the entry labelled "SAFERAK® 32P Gen1 (V4)" through CreateSafeRaKv4, while the
        /// Gen2 entries use CreateSafeRaKGen2 and CreateSafeRAK60Gen2.
        /// </summary>
        private static void AddMobileSafeRak32()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateSafeRaKv4());
        }

        private static void AddMobileSafeRak32Gen2()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateSafeRaKGen2());
        }

        private static void AddMobileHD16MA()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateHD16MA());
        }

        private static void AddMobileSafeRak60Gen2()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateSafeRAK60Gen2());
        }

        private static void AddMobileSmartSpaceManual()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateSmartSpaceManual());
        }

        private static void AddMobileSmartSpaceMechanical()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateSmartSpaceMechanical());
        }

        private static void AddShelving4DWideSpan()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateStationary4DWideSpan());
        }

        private static void AddShelvingGalrotor()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateStationaryGalrotor());
        }

        /// <summary>
        /// Backs the "GALROTOR T-Base Shelving" entry through the CreateTBase factory.
        /// </summary>
        private static void AddShelvingGalrotorTBase()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateTBase());
        }

        /// <summary>
        /// Backs the RackingDalmeto entry, labelled "Pallet Racking", in the shelving submenu.
        /// </summary>
        private static void AddDalmetoRacking()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateDalmetoStationary());
        }

        private static void AddHybriaCurve()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateHybriaCurve());
        }

        private static void AddShelvingBrep1()
        {
            MoDrawMain.Instance.AddSystem(new MoSystems.BREP1.BREP1System());
        }

        /// <summary>
        /// Despite the Shelving prefix, this handler backs the "Drycart" entry in the Movable Units
        /// submenu.
        /// </summary>
        private static void AddShelvingDryCart()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateDryCart());
        }

        private static void AddShelvingCabinetStyle()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateStationaryCabinetStyle());
        }

        /// <summary>
        /// CreateHiBaySystem backs the "HI-BAY High-Bay Shelving" entry.
        /// </summary>
        private static void AddShelvingHighBay()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateHiBaySystem());
        }

        private static void AddShelvingSmartShelf()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateStationarySmartShelf());
        }

        private static void AddShelvingLightDutyRacking()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateStationaryLightDutyRacking());
        }

        /// <summary>
        /// The stationary GrowRak and BulkRak factories back the two light-duty racking entries in
        /// the shelving submenu.
        /// </summary>
        private static void AddGrowRakStationary()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateGrowRakSystem());
        }
        private static void AddBulkRakStationary()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateBulkRakSystem());
        }

        /// <summary>
        /// Backs the PERSONAL entry in the Lockers submenu through the CreateLockersPersonal
        /// factory.
        /// </summary>
        private static void AddLockersPersonal()
        {
            MoDrawMain.Instance.AddSystem(SystemTemplate.CreateLockersPersonal());
        }
        private static void AddLockersEvidence()
        {
            System.Windows.Forms.MessageBox.Show("Not Available");
        }
        private static void AddLockersGear()
        {
            System.Windows.Forms.MessageBox.Show("Not Available");
        }

        private static void AddLockersAthletic()
        {
            System.Windows.Forms.MessageBox.Show("Not Available");
        }

        private static void AddLockersHealthcare()
        {
            System.Windows.Forms.MessageBox.Show("Not Available");
        }

        private static void AddLockersSports()
        {
            System.Windows.Forms.MessageBox.Show("Not Available");
        }
        private static void AddLockersGolf()
        {
            System.Windows.Forms.MessageBox.Show("Not Available");
        }


        private static void AddSmartSpacePowered()
        {
            System.Windows.Forms.MessageBox.Show("Not Available");
        }

        /// <summary>
        /// Static initializers run in textual order. No initializer here reads another field; each
        /// passes only a literal title, a static method group and a permission. So the order of
        /// these declarations does not matter, and the constructor alone decides the display order.
        /// </summary>
        public static MenuCommand MobileMenu = CreateMenu("Mobile Storage Systems", MoClient.MoClientAccess.HasMenuProductMobile);

        /// <summary>
        /// Each entry pairs a label, an Add handler and a MoClientAccess permission. The permission
        /// is invoked immediately in CreateProductMenu for the title check and is kept for the
        /// enabled state.
        /// </summary>
        public static CustomMenuCommand MobileSmartGlide = CreateProductMenu("SMARTGLIDE", AddMobileSmartGlide, MoClient.MoClientAccess.HasMenuProductMobileSmartGlide);
        public static CustomMenuCommand MobileSmartSpaceManual = CreateProductMenu("SMARTSPACE 2M - 2,000 lb", AddMobileSmartSpaceManual, MoClient.MoClientAccess.HasMenuProductMobileSmartSpaceManual);
        public static CustomMenuCommand MobileSmartSpaceMechanical = CreateProductMenu("SMARTSPACE 2MA - 2,000 lb", AddMobileSmartSpaceMechanical, MoClient.MoClientAccess.HasMenuProductMobileSmartSpaceMechanical);
        public static CustomMenuCommand MobileSmartSpacePowered = CreateProductMenu("SMART SPACE 2P - 2,000 lb", AddSmartSpacePowered, MoClient.MoClientAccess.HasMenuProductSmartSpacePowered);
        public static CustomMenuCommand MobileTelletraMechanical = CreateProductMenu("TELLETRA® - 1,000 lb per linear foot", AddMobileTelletraMechanical, MoClient.MoClientAccess.HasMenuProductMobileTelletra);
        /// <summary>
        /// The three SafeAisle labels end with a trailing space, which becomes part of the
        /// displayed title.
        /// </summary>
        public static CustomMenuCommand MobileSafeAisleSafest = CreateProductMenu("SAFEAISLE® (Safest Safety Level) - 1,000 lb per linear foot ", AddMobileSafeAisleSafest, MoClient.MoClientAccess.HasMenuProductMobileSafeAisleSafest);
        public static CustomMenuCommand MobileSafeAisleIntermediate = CreateProductMenu("SAFEAISLE® (Intermediate Safety Level) - 1,000 lb per linear foot ", AddMobileSafeAisleIntermediate, MoClient.MoClientAccess.HasMenuProductMobileSafeAisleIntermediate);
        public static CustomMenuCommand MobileSafeAisleBasic = CreateProductMenu("SAFEAISLE® (Basic Safety Level) - 1,000 lb per linear foot ", AddMobileSafeAisleBasic, MoClient.MoClientAccess.HasMenuProductMobileSafeAisleBasic);
        public static CustomMenuCommand MobileRackNRollMechanical = CreateProductMenu("RACK&ROLL 8MA - 8,000 lb / 16,000 lb", AddMobileRackNRollMechanical, MoClient.MoClientAccess.HasMenuProductMobileRackNRoll16Mechanical);
        public static CustomMenuCommand MobileRackNRollPowered = CreateProductMenu("RACK&ROLL 8P - 8,000 lb / 16,000 lb", AddMobileRackNRollPowered, MoClient.MoClientAccess.HasMenuProductMobileRackNRollPowered);
        public static CustomMenuCommand MobileGreenRakAgriculture4DMechanical = CreateProductMenu("GREENRAK® - 2,400 lb", AddMobileGreenRakAgriculture4DMechanical, MoClient.MoClientAccess.HasMenuProductMobileGreenRak);
        public static CustomMenuCommand MobileGrowNRollMechanical = CreateProductMenu("GROW&ROLL 8MA - 8,000 lb", AddMobileGrowNRollMechanical, MoClient.MoClientAccess.HasMenuProductMobileGrowNRollMechanical);
        public static CustomMenuCommand MobileBulkNRollMechanical = CreateProductMenu("BULK&ROLL - 2,400 lb", AddMobileBulkNRoll, MoClient.MoClientAccess.HasMenuProductMobileBulkNRoll);
        public static CustomMenuCommand MobileHD16MA = CreateProductMenu("HD 16MA - 16,000 lb", AddMobileHD16MA, MoClient.MoClientAccess.HasMenuProductMobileHD16MA);
        public static CustomMenuCommand MobileSafeRak32 = CreateProductMenu("SAFERAK® 32P Gen1 (V4) - 16,000 lb / 32,000 lb", AddMobileSafeRak32, MoClient.MoClientAccess.HasMenuProductMobileSafeRak32Gen1);
        public static CustomMenuCommand MobileSafeRak32Gen2 = CreateProductMenu("SAFERAK® 32P Gen2 - 16,000 lb / 32,000 lb", AddMobileSafeRak32Gen2, MoClient.MoClientAccess.HasMenuProductMobileSafeRak32Gen2);
        public static CustomMenuCommand MobileSafeRak60Gen2 = CreateProductMenu("SAFERAK® 60P Gen2 - 30,000 lb / 60,000 lb", AddMobileSafeRak60Gen2, MoClient.MoClientAccess.HasMenuProductMobileSafeRak60Gen2);

        /// <summary>
        /// Container for the shelving entries, each of which is gated individually by its own
        /// HasMenuProductStationary permission, except HybriaCurve, which uses
        /// HasMenuProductHybriaCurve.
        /// </summary>
        public static MenuCommand ShelvingMenu = CreateMenu("Shelving Systems", MoClient.MoClientAccess.HasMenuProductStationary);

        public static CustomMenuCommand ShelvingSmartShelf = CreateProductMenu("SMARTSHELF 4-Post Hybrid Shelving", AddShelvingSmartShelf,
          MoClient.MoClientAccess.HasMenuProductStationarySmartShelf);
        public static CustomMenuCommand ShelvingGalrotor = CreateProductMenu("GALROTOR Cantilever Shelving", AddShelvingGalrotor, MoClient.MoClientAccess.HasMenuProductStationaryGalrotor);
        public static CustomMenuCommand ShelvingCabinetStyle = CreateProductMenu("CABINET STYLE Case-Type Shelving", AddShelvingCabinetStyle, MoClient.MoClientAccess.HasMenuProductStationaryCabinetStyle);
        public static CustomMenuCommand ShelvingBulkRak = CreateProductMenu("BULKRAK Light-Duty Racking", AddBulkRakStationary, MoClient.MoClientAccess.HasMenuProductStationaryBulkRak);
        public static CustomMenuCommand ShelvingGrowRak = CreateProductMenu("GROWRAK Light-Duty Racking", AddGrowRakStationary, MoClient.MoClientAccess.HasMenuProductStationaryGrowRak);
        public static CustomMenuCommand Shelving4DWideSpan = CreateProductMenu("4D Wide Span Bulk Storage Mini Racking", AddShelving4DWideSpan, MoClient.MoClientAccess.HasMenuProductStationary4DWideSpan);
        public static CustomMenuCommand ShelvingGalrotorTBase = CreateProductMenu("GALROTOR T-Base Shelving", AddShelvingGalrotorTBase, MoClient.MoClientAccess.HasMenuProductStationaryGalrotorTBase);
        public static CustomMenuCommand HybriaCurve = CreateProductMenu("HYBRIA Curve", AddHybriaCurve, MoClient.MoClientAccess.HasMenuProductHybriaCurve);
        public static CustomMenuCommand ShelvingHighBay = CreateProductMenu("HI-BAY High-Bay Shelving", AddShelvingHighBay, MoClient.MoClientAccess.HasMenuProductStationaryHighBay);
        public static CustomMenuCommand ShelvingLightDutyRacking = CreateProductMenu("Light Duty Racking", AddShelvingLightDutyRacking, MoClient.MoClientAccess.HasMenuProductStationaryLightDutyRacking);
        /// <summary>
        /// The field name says Racking, but the entry is labelled "Pallet Racking" and builds the
        /// Dalmeto stationary template.
        /// </summary>
        public static CustomMenuCommand RackingDalmeto = CreateProductMenu("Pallet Racking", AddDalmetoRacking, MoClient.MoClientAccess.HasMenuProductStationaryDalmetoRacking);

        /// <summary>
        /// Lockers container; the constructor appends only the EVIDENCE and PERSONAL entries to it.
        /// </summary>
        public static MenuCommand LockersMenu = CreateMenu("Lockers", MoClient.MoClientAccess.HasMenuProductLockers);

        public static CustomMenuCommand LockersEvidence = CreateProductMenu("EVIDENCE", AddLockersEvidence, MoClient.MoClientAccess.HasMenuProductLockersEvidence);
        public static CustomMenuCommand LockersGear = CreateProductMenu("GEAR", AddLockersGear, MoClient.MoClientAccess.HasMenuProductLockersGear);
        public static CustomMenuCommand LockersAthletic = CreateProductMenu("ATHLETIC", AddLockersAthletic, MoClient.MoClientAccess.HasMenuProductLockersAthletic);
        public static CustomMenuCommand LockersPersonal = CreateProductMenu("PERSONAL", AddLockersPersonal, MoClient.MoClientAccess.HasMenuProductLockersPersonal);
        public static CustomMenuCommand LockersHealthcare = CreateProductMenu("HEALTHCARE", AddLockersHealthcare, MoClient.MoClientAccess.HasMenuProductLockersHealthcare);
        public static CustomMenuCommand LockersSports = CreateProductMenu("SPORTS", AddLockersSports, MoClient.MoClientAccess.HasMenuProductLockersSports);
        public static CustomMenuCommand LockersGolf = CreateProductMenu("GOLF", AddLockersGolf, MoClient.MoClientAccess.HasMenuProductLockersGolf);

        /// <summary>
        /// A bare MenuCommand whose enabled state follows HasMenuProductShelvingWithDrawers; no
        /// entries are created for it here.
        /// </summary>
        public static MenuCommand ShelvingWithDrawerMenu = CreateMenu("Shelving With Drawers", MoClient.MoClientAccess.HasMenuProductShelvingWithDrawers);

        /// <summary>
        /// Holds the two cabinet entries: LightDutyDrawer, built through MoDesigner, and
        /// FlatFileCabinet, built through SystemTemplate.
        /// </summary>
        public static MenuCommand CabinetMenu = CreateMenu("Cabinets", MoClient.MoClientAccess.HasMenuProductCabinets);
        public static CustomMenuCommand LightDutyDrawer = CreateProductMenu("LIGHT-DUTY DRAWER CABINETS", AddLightDutyDrawer, MoClient.MoClientAccess.HasMenuProductCabinetsLightDutyDrawer);
        public static CustomMenuCommand FlatFileCabinet = CreateProductMenu("FLAT FILE CABINETS", AddFlatFileCabinet, MoClient.MoClientAccess.HasMenuProductCabinetsFlatFileCabinet);

        public static MenuCommand WorkbenchesMenu = CreateMenu("Workbenches", MoClient.MoClientAccess.HasMenuProductWorkbenches);

        /// <summary>
        /// Container for the four hanging storage screen entries, which are added to it in the
        /// constructor in declaration order.
        /// </summary>
        public static MenuCommand HangingStorageScreenMenu = CreateMenu("Hanging Storage Screens", MoClient.MoClientAccess.HasMenuProductHangingStorageScreens);

        public static CustomMenuCommand HangingStorageScreenModulArt = CreateProductMenu("ModulArt", AddHangingStorageScreenModulArt, MoClient.MoClientAccess.HasMenuProductHangingStorageScreensModulArt);

        public static CustomMenuCommand HangingStorageScreenArtRackLateral = CreateProductMenu("Art Rack Lateral", AddHangingStorageScreenArtRackLateral, MoClient.MoClientAccess.HasMenuProductHangingStorageScreensArtRackLateral
);

        public static CustomMenuCommand HangingStorageScreenPullOutStoragePanel = CreateProductMenu("Pull-Out Storage Panel System", AddHangingStorageScreenPullOutStoragePanel, MoClient.MoClientAccess.HasMenuProductHangingStorageScreensPullOut);

        public static CustomMenuCommand HangingStorageScreenStaticScreen = CreateProductMenu("Static Screens", AddHangingStorageScreenStaticScreen, MoClient.MoClientAccess.HasMenuProductHangingStorageScreensStaticScreens);

        /// <summary>
        /// Labelled "Movable Units", while the field and permission names use Carts.
        /// </summary>
        public static MenuCommand CartsMenu = CreateMenu("Movable Units", MoClient.MoClientAccess.HasMenuProductCarts);

        /// <summary>
        /// The "Movable Shelving Unit" entry is gated by the Casters permission and builds a
        /// WheelBaseSystem.
        /// </summary>
        public static CustomMenuCommand WheelBase = CreateProductMenu("Movable Shelving Unit", AddWheelBase, MoClient.MoClientAccess.HasMenuProductCartsCasters);
        public static CustomMenuCommand DryCart = CreateProductMenu("Drycart", AddShelvingDryCart, MoClient.MoClientAccess.HasMenuProductCartsDryCart);
        public static CustomMenuCommand BudCart = CreateProductMenu("Drying Buds Cart", AddBudCart, MoClient.MoClientAccess.HasMenuProductCartsDryingBudsCart);
        public static CustomMenuCommand CloneVegCart = CreateProductMenu("Clone & Veg Cart", AddCloneVegCart, MoClient.MoClientAccess.HasMenuProductCartsCloneVegCart);

    }

}
