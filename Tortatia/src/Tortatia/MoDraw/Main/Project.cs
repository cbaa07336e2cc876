/*
 * Holds one drawing-and-quote document: rooms full of systems, dimensions and comments, embedded
 * binary content, customer and opportunity data, and the bill of materials (BOM) priced from those
 * systems. After a load, AfterLoading and AfterOpen resolve stored links, drop systems with no
 * core system, upgrade old grow-rack systems, refresh opportunity data and rebuild the editor.
 * Before a save, BeforeSave turns object links into names and fetches the quote name. After a
 * save, AfterSave pushes the priced quote, custom-material email, planned ship date and product
 * type to the opportunity service. Pricing runs through CalculateQuote(BOM), which clears a BOM
 * and lets each enabled system add its materials. Much of the code reads and writes shared state
 * through MoDrawMain.Instance, its current Project and the static ShowDiscountWarning flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Foundation;
using Foundation.Canvas;
using Tortatia.AddIns.GSA;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.MoMoney2;
using Tortatia.MoNet;
using Tortatia.MoSystems.Electrical;
using Tortatia.Products;
using Tortatia.Products.GrowRak;
using Tortatia.Products.Shared;
using Utils.Core;
using Utils.RegistryOptions;
using Utils.UI;
using Foundation.Windows;
using Tortatia.MoSystems.Telletra;
using Tortatia.MoSystems.Stationary;
using Quote = Tortatia.MoMoney2.Quote;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Drawing objects are never persisted as references from linked points: BeforeSave stores each
    /// as a "kind.index" name within its room, and AfterLoading resolves those names back to
    /// objects.
    /// </summary>
    [Serializable]
    public class Project
    {
        /// <summary>
        /// None of these handlers take arguments, so subscribers read the new state back from the
        /// project.
        /// </summary>
        public delegate void FreightChangedEventHandler();
        public delegate void LastModifiedDateChangedEventHandler();
        public delegate void StateChangedEventHandler();
        public delegate void SystemsChangedEventHandler();

        /// <summary>
        /// Lead sentinels rather than real opportunity ids: LeadExists reports false for both and
        /// copies them into AutoID, and ShowLeadForm offers them as extra rows when
        /// MoClientAccess.IsTortatia() is true.
        /// </summary>
        public const string OpportunityTest = "TEST";
        public const string OpportunityConsultation = "CONSULTATION";

        /// <summary>
        /// Static, so the flag is shared by every Project in the process; CustomDiscountWarning
        /// clears it after the first warning, and nothing in this class sets it back to true.
        /// </summary>
        public static bool ShowDiscountWarning = true;

        public string AMDPO;


        /// <summary>
        /// Opportunity number as shown to users; UpdateLeadInfo copies it from LeadInfo, LeadExists
        /// overwrites it with a sentinel, KeepOpportunity sets it to null and ResetOpportunity sets
        /// it to "".
        /// </summary>
        public string AutoID;

        public string BID;

        public DateTime? RequestedDeliveryDate;

        public DateTime? RevisedRequestedDeliveryDate;

        /// <summary>
        /// Opportunity stage copied from LeadInfo; CrossedCustomLine and HasCrossedRedLine both
        /// pass it to QuoteProcess, and UpdateStageName warns the user when a refresh changes it.
        /// </summary>
        public string StageName;

        public string ProductType;

        public string Address = "";
        public string City;

        public string Client;

        public string Country;

        /// <summary>
        /// Applied to Globalization as the document culture by AfterOpen and SetCulture.
        /// </summary>
        public string Culture = "en";
        /// <summary>
        /// GetParameters sends DBNull instead of the value for any of these dates whose Exists is
        /// false.
        /// </summary>
        public Utils.Core.OptionalDateTime DateCreated = new OptionalDateTime(true, true, Clock.Now);

        /// <summary>
        /// Drives expiry: GetExpirationDate adds 30 days to this value, and UpdateModifiedDate
        /// rewrites it on every UpdateProject.
        /// </summary>
        public Utils.Core.OptionalDateTime DateModified = new OptionalDateTime(true, true, Clock.Now);
        public Utils.Core.OptionalDateTime DateOrdered = new OptionalDateTime(true, true, Clock.Now);
        public Utils.Core.OptionalDateTime DateShipped = new OptionalDateTime(true, true, Clock.Now);
        /// <summary>
        /// AfterSave posts this date and its expiry to the opportunity only when Exists is true and
        /// MoClientAccess allows editing it; IsPlanned reports the same Exists flag.
        /// </summary>
        public Utils.Core.OptionalDateTime PlannedShipDate = new OptionalDateTime(false, false, Clock.Now);
        public Utils.Core.OptionalDateTime PlannedShipDateExpiry = new OptionalDateTime(false, false, Clock.Now);
        public string Description = "";

        public GSA2Data GSAData = new GSA2Data();
        /// <summary>
        /// AddReason sets IsReadOnly and appends to ReadOnlyReason; ResetReadOnly clears both;
        /// GetReadOnlyReason substitutes a localized default when the reason is empty.
        /// </summary>
        public bool IsReadOnly;
        public string ReadOnlyReason;

        public string Currency;

        /// <summary>
        /// Price-level code derived from Country and State by UpdateDiscountLevel; GetDiscountLevel
        /// and GetCurrency re-derive it on every read, so a value set directly holds only until the
        /// next read.
        /// </summary>
        public string DiscountLevel;

        /// <summary>
        /// GetDisplayNameNew shows only the name with a trailing "*" while this is true.
        /// </summary>
        public bool IsNew;
        /// <summary>
        /// Replaced wholesale by UpdateLeadInfo whenever the service returns data;
        /// GetShippingAddress and GetOpportunityIssueMessage read it.
        /// </summary>
        public LeadInfo LeadInfo = new LeadInfo();

        /// <summary>
        /// The live quote; the constructor and AfterOpen bind it back to this project, and
        /// CalculateQuote(float) rebuilds it unless it was marked Modified by a manual edit.
        /// </summary>
        public BOM BOM = new BOM();

        /// <summary>
        /// Opportunity id, or OpportunityTest or OpportunityConsultation, or null or "" when there
        /// is none; LeadExists is the check other methods use.
        /// </summary>
        public string Lead;

        public string Market = "";

        public string Name;
        public string Notes = "";

        public RegistryOptions Options = new RegistryOptions();

        /// <summary>
        /// Named binary blobs; AddContent tags each with the current room's name, and GetContent
        /// returns the first one whose name matches.
        /// </summary>
        public GenericCollection<ProjectContent> Contents = new GenericCollection<ProjectContent>();

        /// <summary>
        /// Refreshed from the server by BeforeSave and shown by GetDisplayNameNew once the project
        /// is no longer new.
        /// </summary>
        public string QuoteName;

        /// <summary>
        /// Backing field that may still point to a room no longer in Rooms; the CurrentRoom getter
        /// checks membership before returning it.
        /// </summary>
        private Room privateCurrentRoom;

        public GenericCollection<Room> Rooms = new GenericCollection<Room>();

        public string Salesperson;

        /// <summary>
        /// Starts at -1; ConfigureSystem makes it the parent of each system's seismic setting, and
        /// Validate warns when it is below the region default (with the -1 start, any default of 0
        /// or more triggers the warning).
        /// </summary>
        public CustomOption<int> SeismicZone = new CustomOption<int>(-1);

        /// <summary>
        /// Parent of every system's sprinkler setting, wired up by ConfigureSystem.
        /// </summary>
        public SprinklerInfo Sprinkler = new SprinklerInfo();

        public QuoteProcess.StatusEnum Status;

        public bool ShowGrid;
        /// <summary>
        /// When true, IsSystemVisible shows only the selected, non-reference system.
        /// </summary>
        public bool ShowOneSystem;

        public string State;

        public int Success;

        public string UserCommit;

        public string UserCreator;

        /// <summary>
        /// Makes QuoteNeedUpdate report true at once, without recalculating the quote.
        /// </summary>
        public bool NeedUpdate;

        /// <summary>
        /// Filled with Name on the first CheckSave where it is null or empty, and never changed by
        /// this class afterwards.
        /// </summary>
        public string OriginalProject;

        /// <summary>
        /// ConfigureUnit copies this into the process-wide UnitSystem.Current during AfterLoading.
        /// </summary>
        public UnitSystem UnitSystem = new UnitSystem();

        public string ZIP;

        /// <summary>
        /// Binds the BOM to this project at construction; AfterOpen repeats the binding for
        /// projects that come from a load.
        /// </summary>
        public Project()
        {
            UpdateQuoteBinding();
        }

        /// <summary>
        /// Never returns null: an empty Rooms list gets a fresh Room added, and a stored room that
        /// is no longer in Rooms is replaced by the first room.
        /// </summary>
        public Room CurrentRoom
        {
            get
            {
                if (Rooms.Count == 0)
                {
                    Rooms.Add(new Room());
                }

                if (Rooms.IndexOf(privateCurrentRoom) >= 0)
                {
                    return privateCurrentRoom;
                }

                // Assigned through the property, not the field, so the canvas is rebound and
                // zoomed to the fallback room; reading CurrentRoom can therefore redraw the
                // canvas.
                CurrentRoom = Rooms.First;
                return Rooms.First;
            }
            // Rebinds the canvas and zooms to fit through MoDrawMain.Instance only when the room
            // actually changes; assigning the current room again does nothing.
            set
            {
                if (privateCurrentRoom != value)
                {
                    privateCurrentRoom = value;
                    MoDrawMain.Instance.RebindCanvas();
                    MoDrawMain.Instance.ZoomFitAll();
                }
            }
        }

        public event LastModifiedDateChangedEventHandler LastModifiedDateChanged;

        public event SystemsChangedEventHandler SystemsChanged;

        /// <summary>
        /// Stores the blob under the current room's name; reading CurrentRoom here may itself add a
        /// room or switch rooms.
        /// </summary>
        public ProjectContent AddContent(string name, byte[] data)
        {
            ProjectContent content = new ProjectContent();
            content.Name = name;
            content.RoomName = CurrentRoom.RoomName();
            content.SetContent(data);
            Contents.Add(content);
            return content;
        }

        /// <summary>
        /// Encodes the image as PNG bytes and stores them with AddContent; a null image adds
        /// nothing and returns null.
        /// </summary>
        public ProjectContent AddImage(string name, Image image)
        {
            if (image == null)
            {
                return null;
            }

            MemoryStream stream = new MemoryStream();
            image.Save(stream, ImageFormat.Png);
            return AddContent(name, stream.ToArray());
        }

        public void AddSystem(SystemRef systemRef)
        {
            AddSystem(CurrentRoom, systemRef);
        }

        /// <summary>
        /// ConfigureSystem runs first so the system is linked to the project's seismic and
        /// sprinkler settings and has its features set up before it joins the room, its count is
        /// updated and SystemsChanged fires.
        /// </summary>
        public void AddSystem(Room room, SystemRef systemRef)
        {
            ConfigureSystem(systemRef);
            room.Systems.Add(systemRef);
            systemRef.UpdateCount();
            SystemsChanged?.Invoke();
        }

        /// <summary>
        /// Removes the reference from every room that holds it; unlike AddSystem, no SystemsChanged
        /// is raised here, and RaiseSystemsChanged is public for callers that need it.
        /// </summary>
        public void RemoveSystem(SystemRef systemRef)
        {
            foreach (Room room in Rooms)
            {
                RemoveSystem(room, systemRef);
            }
        }

        public void RemoveSystem(Room room, SystemRef systemRef)
        {
            if (room.Systems.Contains(systemRef))
            {
                room.Systems.Remove(systemRef);
            }
        }

        /// <summary>
        /// Counterpart of StoreLinkedPoints, run first in AfterLoading; each name is resolved
        /// against the room that owns the dimension or comment.
        /// </summary>
        private void RestoreLinkedPoints()
        {
            foreach (Room room in Rooms)
            {
                RestoreLinkedPoints(room);
            }
        }

        /// <summary>
        /// Every dimension and every comment has three linked points: both ends and the text
        /// anchor.
        /// </summary>
        private void RestoreLinkedPoints(Room room)
        {
            foreach (Dimension2D dimension2D in room.Dimensions)
            {
                RestoreLinkedPoint(room, dimension2D.PtA);
                RestoreLinkedPoint(room, dimension2D.PtB);
                RestoreLinkedPoint(room, dimension2D.PtText);
            }

            foreach (Comment2D comment2D in room.Comments)
            {
                RestoreLinkedPoint(room, comment2D.PtA);
                RestoreLinkedPoint(room, comment2D.PtB);
                RestoreLinkedPoint(room, comment2D.PtText);
            }
        }

        private void RestoreLinkedPoint(Room room, LinkedPoint linkedPoint)
        {
            // A point drawn since the last save has no stored name yet: it keeps its live object.
            if (linkedPoint.ObjectName == null)
            {
                return;
            }

            // Replaces the live object with the object the stored name points to; "" or a name
            // with no dot yields null, detaching the point.
            linkedPoint.Object2D = GetObjectFromName(room, linkedPoint.ObjectName);
        }

        /// <summary>
        /// Encodes an object as its kind and its index in the room's list, for example the third
        /// wall becomes "wall.2". Null or any other kind gives "", and an object missing from its
        /// list gives index -1, such as "column.-1".
        /// </summary>
        private string GetNameFromObject(Room room, Object2D object2D)
        {
            if (object2D is SystemRef)
            {
                return string.Format("system.{0}", room.Systems.IndexOf(object2D as SystemRef));
            }

            if (object2D is Wall)
            {
                return string.Format("wall.{0}", room.Walls.IndexOf(object2D as Wall));
            }

            if (object2D is Column)
            {
                return string.Format("column.{0}", room.Columns.IndexOf(object2D as Column));
            }

            if (object2D is Furniture)
            {
                return string.Format("furniture.{0}", room.Furnitures.IndexOf(object2D as Furniture));
            }

            return "";
        }

        /// <summary>
        /// Splits the name at the first dot into kind and index, for example "furniture.4" gives
        /// kind "furniture" and index 4, then looks the index up in the room's matching list with
        /// GetSafe; an unknown kind gives null.
        /// </summary>
        private Object2D GetObjectFromName(Room room, string name)
        {
            if (name == "")
            {
                return null;
            }

            if (name.IndexOf(".") < 0)
            {
                return null;
            }

            string objectName = name.Substring(0, name.IndexOf("."));
            int index;
            int.TryParse(name.Substring(name.IndexOf(".") + 1), out index);

            switch (objectName)
            {
                case "system":
                    return room.Systems.GetSafe(index);
                case "wall":
                    return room.Walls.GetSafe(index);
                case "column":
                    return room.Columns.GetSafe(index);
                case "furniture":
                    return room.Furnitures.GetSafe(index);
            }

            return null;
        }

        /// <summary>
        /// Order matters: links are resolved before the editor and canvas are rebuilt so they see
        /// real objects, units are copied before MoDrawMain re-initializes, and the BOM gets the
        /// modified date and discount level before its discount is recalculated.
        /// </summary>
        public void AfterLoading()
        {
            RestoreLinkedPoints();
            InitializeCaption();
            InitializeSystemEditor();
            ConfigureUnit();
            MoDrawMain.Instance.ReInitialize();
            BOM.SetLastModified(DateModified.Value);
            UpdateDiscountLevel();
            BOM.CalculateDiscount();
        }

        /// <summary>
        /// Runs once a project is opened: the BOM is rebound, messages reset and culture set before
        /// anything adds messages; each system's own AfterOpen follows orphan removal; lead data is
        /// refreshed before the edit check uses it; FormMain may be null, hence the
        /// null-conditional calls.
        /// </summary>
        public void AfterOpen()
        {
            UpdateQuoteBinding();
            MessageForm.Instance.Reset();
            Globalization.SetDocumentCulture(Culture);
            FixOrphanSystems();

            foreach (SystemRef systemRef in GetSystems())
            {
                systemRef.AfterOpen();
            }

            UpgradeGrowRak();
            UpdateLeadInfo();
            CheckCanEditDocument();
            MoDrawMain.Instance?.FormMain?.UpdateForm();
        }

        /// <summary>
        /// Systems whose SystemTortatia is null are removed before anything dereferences them. The
        /// AfterOpen loop and UpgradeGrowRak both call members on SystemTortatia.
        /// </summary>
        private void FixOrphanSystems()
        {
            // All orphans are collected across rooms first, so the count in the message covers the
            // whole project and the removal pass works from one fixed list.
            var orphanSystems = Rooms.SelectMany(room => room.Systems).Where(x => x.SystemTortatia == null).ToList();
            if (!orphanSystems.Any())
            {
                return;
            }

            foreach (var room in Rooms)
            {
                room.Systems.RemoveAll(orphanSystems.Contains);
            }

            string message = $"{orphanSystems.Count} orphan systems dectected and removed";
            // The same text goes to the server log, with a sender and project header from
            // CreateErrorMessage, and to a warning dialog.
            MoClientProxy.Instance.LogMessage("MoDraw", CreateErrorMessage(message));
            UIService.ShowWarning(message, "Warning");
        }

        /// <summary>
        /// Builds "From: name &lt;email&gt;", then "Project: name", a blank line and the message,
        /// taking the name from MoDrawMain.Instance.Project.
        /// </summary>
        private string CreateErrorMessage(string message)
        {
            var fullname = MoClientProxy.Instance.ConnectedUser.Fullname;
            var email = MoClientProxy.Instance.ConnectedUser.EMail;
            var by = "From: " + fullname + " <" + email + ">";
            var filename = "Project: " + MoDrawMain.Instance.Project.GetName();

            return by + "\n" + filename + "\n\n" + message;
        }

        public void UpdateQuoteBinding()
        {
            BOM.SetProject(this);
        }

        /// <summary>
        /// With no interactive user it returns silently; otherwise it only warns when
        /// MoClientAccess denies saving and leaves IsReadOnly unchanged.
        /// </summary>
        private void CheckCanEditDocument()
        {
            bool isHeadless = !UIService.UserInteractive;

            if (isHeadless)
            {
                return;
            }

            if (MoClientAccess.CanSaveDocument())
            {
                return;
            }

            ShowReadOnlyWarning(Globalization.GetText("Message.Quote.ReadOnly"));
        }

        public void ShowReadOnlyWarning(string messageReadOnly)
        {
            // The warning text is the caller's message, a blank line, then the stored reason or
            // its localized default.
            UIService.ShowWarning($"{messageReadOnly}\n\n{GetReadOnlyReason()}",
                Globalization.GetText("Warning"));
        }

        private string GetReadOnlyReason()
        {
            if (string.IsNullOrEmpty(ReadOnlyReason))
            {
                return Globalization.GetText("Message.Quote.ReadOnly.PreliminaryBooking");
            }

            return ReadOnlyReason;
        }

        /// <summary>
        /// Converts every FixedUnitSystem whose ShelvingId is "Agriculture4D" into a GrowRakSystem
        /// with the same configuration; the exact-type check means subclasses of FixedUnitSystem
        /// are left alone.
        /// </summary>
        private void UpgradeGrowRak()
        {
            GenericCollection<SystemRef> systemRefs = GetSystems();
            // Distinct is needed because several SystemRefs can share one core system, and
            // Dictionary.Add below would throw on a repeated key.
            var growRakSystems = systemRefs
                .Where(x => x.SystemTortatia.GetType() == typeof(FixedUnitSystem))
                .Where(x => (x.SystemTortatia as FixedUnitSystem).ShelvingId == "Agriculture4D")
                .Select(x => x.SystemTortatia)
                .OfType<BaseSystem>()
                .Distinct();

            Dictionary<CoreSystem, CoreSystem> replacements = new Dictionary<CoreSystem, CoreSystem>();

            foreach (BaseSystem system in growRakSystems)
            {
                GrowRakSystem newSystem = new GrowRakSystem();
                newSystem.CopyConfig(system);
                replacements.Add(system, newSystem);
            }

            // Every reference to a replaced core system gets the same new object, so refs that
            // shared a system still share one: three refs over two old systems end with two
            // GrowRakSystems.
            foreach (SystemRef systemRef in systemRefs)
            {
                if (replacements.ContainsKey(systemRef.SystemTortatia))
                {
                    systemRef.SystemTortatia = replacements[systemRef.SystemTortatia];
                }
            }

            // Systems are re-initialized because their SystemTortatia may have been swapped.
            Rebind();
        }

        /// <summary>
        /// Runs once the file is written: systems get their AfterSave, then each service push is
        /// gated by its own MoClientAccess check, and the product type is computed and posted on
        /// every save.
        /// </summary>
        public void AfterSave()
        {
            foreach (SystemRef systemRef in GetSystems())
            {
                systemRef.AfterSave();
            }

            if (MoClientAccess.SaveToMoNet() && MoNetMain.GetApplication() == MoNetMain.ApplicationEnum.MoNet)
            {
                SaveMoNetQuote();
            }

            if (MoClientAccess.SendCustomMaterial())
            {
                SendCustomMaterialTo();
            }

            if (MoClientAccess.CanEditPlannedShipDate())
            {
                if (PlannedShipDate.Exists)
                {
                    UpdateOpportunityPSD();
                }
            }

            // CalculateProductType goes through CreateQuote, so this can recalculate the BOM
            // unless it was manually modified.
            var calc = CalculateProductType();
            UpdateOpportunityProductType(calc);
        }

        /// <summary>
        /// Staff are emailed only when the opportunity stage is past the custom line and there is
        /// at least one custom material or a Telletra system without shelving.
        /// </summary>
        private void SendCustomMaterialTo()
        {
            if (!CrossedCustomLine())
            {
                return;
            }

            // CustomEx materials are searched in the flat list, so custom parts nested anywhere in
            // the BOM are found.
            List<Material> customMaterials = BOM.GetFlatMaterials()
                .Where(x => x.CustomEx)
                .ToList();

            List<TelletraSystem> telletraSystems = GetSystems().Select(x => x.SystemTortatia)
                .OfType<TelletraSystem>()
                .ToList();
            var telletraWithNoShelving = telletraSystems.Any(x => x.HasNoShelving());

            if (!(customMaterials.Any() | telletraWithNoShelving))
            {
                return;
            }

            UserInfos userInfos = MoClientProxy.Instance.ConnectedUser;
            UserInfos userInfos2 = MoClientProxy.Instance.CurrentUser;

            // Copied into locals so the background task works from these values rather than
            // reading project fields that may change while it runs.
            var projectName = Name;
            var autoId = AutoID;
            var description = Client;

            // The message is built and sent on the thread pool and this method returns without
            // waiting for it.
            Task.Run(() =>
            {
                EmailMessage message = new EmailMessage();
                StringBuilder sb = new StringBuilder();
                message.Subject = "MoDraw, Custom Products: " + projectName + " (" + userInfos2.User + ")";
                var tableStyle = "border-collapse: collapse; width: 100 %;";
                var tableBorder = "border: 1px solid #333333; padding: 8px;";
                sb.Append("<h4>Utilisateur MoDraw</h4>");
                sb.Append("<li>" + userInfos.User + " (" + userInfos.Fullname + ")</li>");
                sb.Append("<h4>Projet</h4>");
                sb.Append("<li><b>Compte : </b>" + userInfos2.User + " (" + userInfos2.Fullname + ")</li>");
                sb.Append("<li><b>Projet : </b>" + projectName + "</li>");
                sb.Append("<li><b>#Opportunity : </b>" + autoId + "</li>");
                sb.Append("<li><b>Description : </b>" + description + "</li>");
                if (telletraWithNoShelving)
                {
                    sb.Append("<h4>Autres raisons</h4>");
                    sb.Append("<li>Présence d'un Telletra sans shelving.</li>");    
                }

                sb.Append("<h4>Liste des produits customs</h4>");
                sb.Append("<table style=\"" + tableStyle + "\">");
                sb.Append("<tr>");
                AppendElement(sb, "th", tableBorder, "Quantité");
                AppendElement(sb, "th", tableBorder, "Produit");
                AppendElement(sb, "th", tableBorder, "Description");
                AppendElement(sb, "th", tableBorder, "Prix unitaire");
                AppendElement(sb, "th", tableBorder, "Poids unitaire");
                sb.Append("</tr>");
                foreach (Material customMaterial in customMaterials)
                {
                    sb.Append("<tr>");
                    // Rows show count, product, English description, unit price formatted as fr-CA
                    // currency, and unit weight with one decimal, for example 1234.5 shown as
                    // "1,234.5 lb".
                    AppendElement(sb, "td", tableBorder, $"{customMaterial.Count}");
                    AppendElement(sb, "td", tableBorder, customMaterial.Product);
                    AppendElement(sb, "td", tableBorder, customMaterial.GetDescription("en"));
                    AppendElement(sb, "td", tableBorder, Globalization.FormatCulture("fr-CA", "{0:C}", customMaterial.UnitPrice()));
                    AppendElement(sb, "td", tableBorder, $"{customMaterial.UnitWeight():#,0.0} lb");
                    sb.Append("</tr>");
                }

                sb.Append("</table>");
                message.Message = sb.ToString();
                message.TO = "Alex Martin <amartin@corp.example>, Sam Roy <sroy@corp.example>, Chris Lee <clee@corp.example>";
                message.CC = "jdoe@corp.example";
                MoClientProxy.Instance.SendMail(message);
            });
        }

        /// <summary>
        /// True only for the Commitment, POSentToAMD and POSentToTortatia statuses; an unknown
        /// stage name counts as New and gives false.
        /// </summary>
        private bool CrossedCustomLine()
        {
            var statusDetail = QuoteProcess.GetStatusDetail(StageName);
            var status = statusDetail?.Status ?? QuoteProcess.StatusEnum.New;
            switch (status)
            {
                case QuoteProcess.StatusEnum.Commitment:
                case QuoteProcess.StatusEnum.POSentToAMD:
                case QuoteProcess.StatusEnum.POSentToTortatia:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Fetches the product catalogue from the server on every call, maps each distinct
        /// Product2Id to its DisplayDescription, drops unknown ids and blank descriptions, and
        /// joins the rest with ", ".
        /// </summary>
        public string GetProducts()
        {
            List<Product2> product2s = MoClientProxy.Instance.GetProduct2().ToList();
            var strings = BOM.GetFlatMaterials().Select(x => x.Product2Id).Distinct().ToList();
            var result = strings
                .Select(product2Id => product2s.FirstOrDefault(x => product2Id == x.Id)?.DisplayDescription)
                .Where(x => !string.IsNullOrEmpty(x)).Distinct();
            return string.Join(", ", result);
        }

        /// <summary>
        /// Distinct non-empty product lines in sorted order, for example "Racks / Shelving".
        /// </summary>
        public string GetProductLines()
        {
            var result = BOM.GetFlatMaterials().Select(x => x.ProductLine)
                .Where(x => !string.IsNullOrEmpty(x)).Distinct().OrderBy(x => x);
            return string.Join(" / ", result);
        }

        /// <summary>
        /// Writes one inline-styled element, for example &lt;td style="..."&gt;5&lt;/td&gt;; the
        /// content is appended as given.
        /// </summary>
        private static void AppendElement(StringBuilder output, string elementName, string style, string content)
        {
            output.Append("<" + elementName + " style=\"" + style + "\">" + content + "</" + elementName + ">");
        }

        /// <summary>
        /// The two loops are separate so every system's root index is stored before any system's
        /// BeforeSave runs; linked-point names and the server quote name are then refreshed, so a
        /// save needs the server to be reachable.
        /// </summary>
        public void BeforeSave()
        {
            foreach (SystemRef systemRef in GetSystems())
            {
                systemRef.SaveRootSystemIndex();
            }

            foreach (SystemRef systemRef in GetSystems())
            {
                systemRef.BeforeSave();
            }

            StoreLinkedPoints();
            
            QuoteName = MoClientProxy.Instance.GetProjectQuoteName(Name, Lead);
        }



        private void StoreLinkedPoints()
        {
            foreach (Room room in Rooms)
            {
                StoreLinkedPoints(room);
            }
        }

        private void StoreLinkedPoints(Room room)
        {
            foreach (Dimension2D dimension2D in room.Dimensions)
            {
                StoreLinkedPoint(room, dimension2D.PtA);
                StoreLinkedPoint(room, dimension2D.PtB);
                StoreLinkedPoint(room, dimension2D.PtText);
            }

            foreach (Comment2D comment2D in room.Comments)
            {
                StoreLinkedPoint(room, comment2D.PtA);
                StoreLinkedPoint(room, comment2D.PtB);
                StoreLinkedPoint(room, comment2D.PtText);
            }
        }

        /// <summary>
        /// Overwrites the name on every save, so a point whose object was deleted gets "" and
        /// resolves to null on the next load.
        /// </summary>
        private void StoreLinkedPoint(Room room, LinkedPoint linkedPoint)
        {
            linkedPoint.ObjectName = GetNameFromObject(room, linkedPoint.Object2D);
        }

        /// <summary>
        /// Brackets the calculation with CalculateUnique Begin/End so the materials are handled as
        /// one pass, then finishes and numbers the BOM; GetDiff uses it on a scratch BOM.
        /// </summary>
        public void Calculate(BOM quote)
        {
            CalculateUnique.Instance.BeginCalculate();
            CalculateQuote(quote);
            CalculateUnique.Instance.EndCalculate(quote);
            quote.Finish();
            quote.UpdateNum();
        }

        /// <summary>
        /// Recomputes the live BOM and compares list prices rounded to 0.1 before and after:
        /// 1000.04 against 1000.01 both round to 1000.0 and the custom discount stays, while 1000.0
        /// against 1000.2 resets it.
        /// </summary>
        public void CalculateQuote(float previousListPrice)
        {
            Calculate(BOM);

            if (!BOM.CustomDiscount)
            {
                return;
            }

            double before = Math.Round(previousListPrice, 1);
            double after = Math.Round(BOM.TotalListPrice, 1);
            if (!after.Equals(before))
            {
                ResetCustomDiscount("Seeing as the quote has been changed,");
            }
        }

        /// <summary>
        /// The lead is refreshed first because a new stage can take away the right to save;
        /// UserCreator is filled only when it is exactly "", and the mandatory-field form has the
        /// last word.
        /// </summary>
        public bool CheckSave()
        {
            UpdateStageName();
            if (!MoClientAccess.CanSaveDocument())
            {
                return false;
            }
            UserCommit = MoClientProxy.Instance.ConnectedUser.User;

            if (UserCreator == "")
            {
                UserCreator = MoClientProxy.Instance.ConnectedUser.User;
            }

            if (string.IsNullOrEmpty(OriginalProject))
            {
                OriginalProject = Name;
            }

            return ForceFields();
        }

        /// <summary>
        /// Snapshots the stage and save right, refreshes the lead, then shows one warning that
        /// lists each change; nothing is shown when neither changed.
        /// </summary>
        private void UpdateStageName()
        {
            string stagename = StageName;
            bool canSavePre = MoClientAccess.CanSaveDocument();
            var messages = new List<string>();

            UpdateLeadInfo();

            bool editDocumentChanged = canSavePre != MoClientAccess.CanSaveDocument();
            if (editDocumentChanged)
            {
                messages.Add("This project can not longer be saved.");
            }

            bool stageNameChanged = stagename != StageName;
            if (stageNameChanged)
            {
                messages.Add("The stage of the opportunity changed from '" + stagename + "' to '" + StageName + "'.");
            }

            if (messages.Any())
            {
                UIService.ShowWarning(string.Join("\n\n", messages), "Warning");
                MoDrawMain.Instance.FormMain?.UpdateForm();
            }
        }

        /// <summary>
        /// Null-conditional at every step, so a SystemRef without a core system, or a core system
        /// without these settings, is passed over silently.
        /// </summary>
        public void ConfigureSystem(SystemRef systemRef)
        {
            systemRef.SystemTortatia?.SeismicZone?.SetParent(SeismicZone);
            systemRef.SystemTortatia?.Sprinkler?.SetParent(Sprinkler);
            systemRef.SystemTortatia?.InitializeFeatures();
        }

        public void ConfigureUnit()
        {
            UnitSystem.Current.Copy(UnitSystem);
        }

        public void Correct()
        {
            foreach (Room room in Rooms)
            {
                room.Correct();
            }
        }

        /// <summary>
        /// Compares dates only and is strict, so a project modified on day D expires on D+30 and
        /// counts as expired from D+31.
        /// </summary>
        public bool Expired()
        {
            return Clock.Now.Date > GetExpirationDate();
        }

        /// <summary>
        /// Shows the mandatory-field dialog only when the fields are not already valid; true means
        /// valid as-is or confirmed with OK.
        /// </summary>
        public bool ForceFields()
        {
            if (!MoClientAccess.CanSaveDocument())
            {
                return false;
            }

            ForcedFieldForm form = new ForcedFieldForm();
            form.Initialize(this);
            if (form.IsValid())
            {
                return true;
            }

            return form.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Three lines: street, "City State, ZIP" and country description; a null City or State
        /// simply leaves its part blank, for example " QC, H1A".
        /// </summary>
        public string GetAddress()
        {
            StringBuilder b = new StringBuilder();
            b.AppendLine(Address ?? "");
            b.AppendLine(City + " " + State + ", " + ZIP);
            b.Append(GetCountryDescription() ?? "");
            return b.ToString();
        }

        /// <summary>
        /// Returns the first blob with exactly this name, or null when none matches.
        /// </summary>
        public byte[] GetContent(string name)
        {
            foreach (ProjectContent content in Contents)
            {
                if (content.Name == name)
                {
                    return content.GetContent();
                }
            }

            return null;
        }

        public string GetCulture()
        {
            return Culture;
        }

        /// <summary>
        /// The currency comes from the discount level, which is recomputed from Country and State
        /// first, not from the Currency field.
        /// </summary>
        public string GetCurrency()
        {
            UpdateDiscountLevel();
            return DiscountInfo.FromCode(DiscountLevel).Currency;
        }

        /// <summary>
        /// Diffs the saved BOM against a fresh calculation of the current drawing: positive counts
        /// are in the saved BOM beyond what the drawing now produces, negative ones the reverse.
        /// </summary>
        public BOM GetDiff()
        {
            BOM quote = new BOM();
            Calculate(quote);
            return GetVersionDiff(quote, BOM);
        }

        /// <summary>
        /// Loads the earlier version and compares it with the open project's BOM; null when the
        /// earlier version cannot be loaded.
        /// </summary>
        public static BOM CompareVersions(ProjectDescription before)
        {
            Project beforeProject = MoDrawMain.Instance.LoadProjectOnly(before);
            if (beforeProject == null)
            {
                return null;
            }

            return GetVersionDiff(beforeProject.BOM, MoDrawMain.Instance.Project.BOM);
        }

        /// <summary>
        /// Both versions are loaded independently of the open project; null if either load fails.
        /// </summary>
        public static BOM CompareVersions(ProjectDescription before, ProjectDescription after)
        {
            Project beforeProject = MoDrawMain.Instance.LoadProjectOnly(before);
            Project afterProject = MoDrawMain.Instance.LoadProjectOnly(after);

            if (beforeProject == null || afterProject == null)
            {
                return null;
            }

            return GetVersionDiff(beforeProject.BOM, afterProject.BOM);
        }

        /// <summary>
        /// Adds clones of the after materials, then clones of the before materials with negated
        /// counts; where AddUniqueMaterial merges a material into an earlier one, the count becomes
        /// after minus before, for example 5 beams after and 3 before give +2.
        /// </summary>
        public static BOM GetVersionDiff(BOM beforeBOM, BOM afterBOM)
        {
            BOM diffQuote = new BOM();

            foreach (Material material in afterBOM.GetFlatMaterials())
            {
                // Clones keep both source BOMs unchanged while counts are negated and states
                // rewritten.
                diffQuote.AddUniqueMaterial(material.Clone());
            }

            foreach (Material material in beforeBOM.GetFlatMaterials())
            {
                Material clone = material.Clone();
                clone.Count = -clone.Count;
                diffQuote.AddUniqueMaterial(clone);
            }

            BOM filteredBOM = new BOM();

            foreach (Material material in diffQuote.GetFlatMaterials())
            {
                // Every surviving line is marked Added, whatever the sign of its count.
                material.State = Material.StateEnum.Added;

                if (material.Count == 0)
                {
                    continue;
                }

                filteredBOM.AddUniqueMaterial(material);
            }

            var beforeSystemNames = beforeBOM.Materials.Select(x => x.SystemName);
            var afterSystemNames = afterBOM.Materials.Select(x => x.SystemName);
            // Order of first appearance, before version first, then after; it drives the sort
            // below, and a system name in neither list gets index -1 and sorts first.
            List<string> systemNames = beforeSystemNames.Concat(afterSystemNames).Distinct().ToList();

            // Groups lines by system in that order, then by product code compared ordinally within
            // each system.
            filteredBOM.Materials.Sort((a, b) =>
            {
                int result = systemNames.IndexOf(a.SystemName).CompareTo( systemNames.IndexOf(b.SystemName));
                if (result == 0)
                {
                    result = string.Compare(a.Product, b.Product, StringComparison.Ordinal);
                }

                return result;
            });

            return filteredBOM;
        }

        public string GetDiscountLevel()
        {
            UpdateDiscountLevel();
            return DiscountLevel;
        }

        public string GetDisplayName()
        {
            return GetDisplayNameNew();
        }

        /// <summary>
        /// New projects show the name with "*"; saved ones show "QuoteName : Name".
        /// </summary>
        private string GetDisplayNameNew()
        {
            if (IsNew)
            {
                return Name + "*";
            }

            return QuoteName + " : " + Name;
        }

        public DateTime GetExpirationDate()
        {
            return DateModified.Value.AddDays(30).Date;
        }

        public string GetFullAddress()
        {
            StringBuilder result = new StringBuilder();
            result.AppendLine(Client ?? "");
            result.AppendLine(Address ?? "");
            result.AppendLine(City + " " + State + ", " + ZIP);
            result.Append(GetCountryDescription() ?? "");
            return result.ToString();
        }

        /// <summary>
        /// Sums linear feet over systems whose core is a BaseSystem; other systems add nothing.
        /// </summary>
        public float GetLinearFeet()
        {
            return GetSystems()
                .Select(systemRef => systemRef.GetCoreSystem<BaseSystem>())
                .Where(system => system != null)
                .Sum(system => system.GetLinearFeet());
        }



        public GenericCollection<SystemRef> GetMainSystems()
        {
            GenericCollection<SystemRef> systems = new GenericCollection<SystemRef>();

            foreach (Room room in Rooms)
            {
                systems.AddRange(room.GetMainSystems());
            }

            return systems;
        }

        public string GetName()
        {
            return Name;
        }

        /// <summary>
        /// Expired is checked first, so an expired project skips the slower quote recalculation in
        /// QuoteNeedUpdate.
        /// </summary>
        public bool GetNeedUpdate()
        {
            return (Expired() || QuoteNeedUpdate());
        }

        /// <summary>
        /// Parameters for the server's project record; Country is cut to its first 10 characters by
        /// Left, optional dates become DBNull, Status is sent as its integer value, and Extra
        /// carries GetProductList.
        /// </summary>
        public List<ProjectParameter> GetParameters()
        {
            return new List<ProjectParameter>
                {
                    new ProjectParameter("Country", Country.Left(10)),
                    new ProjectParameter("Description", Client),
                    DateCreated.Exists ? new ProjectParameter("DateCreated", DateCreated.Value) : new ProjectParameter("DateCreated", DBNull.Value),
                    DateOrdered.Exists ? new ProjectParameter("DateOrdered", DateOrdered.Value) : new ProjectParameter("DateOrdered", DBNull.Value),
                    DateShipped.Exists ? new ProjectParameter("DateShipped", DateShipped.Value) : new ProjectParameter("DateShipped", DBNull.Value),
                    new ProjectParameter("DiscountValue", BOM.DiscountSecondTier),
                    new ProjectParameter("TotalItemsPrice", BOM.TotalItemsPrice()),
                    new ProjectParameter("TotalListPrice", BOM.Materials.TotalListPrice()),
                    new ProjectParameter("TotalWeight", BOM.Materials.TotalWeight()),
                    new ProjectParameter("CustomerPrice", BOM.CustomerPrice()),
                    new ProjectParameter("QuoteName", QuoteName),
                    new ProjectParameter("Status", (int)Status),
                    new ProjectParameter("Lead", Lead),
                    new ProjectParameter("Success", Success),
                    new ProjectParameter("Market", Market),
                    new ProjectParameter("UserCreator", UserCreator),
                    new ProjectParameter("OriginalProject", OriginalProject),
                    new ProjectParameter("UserCommit", UserCommit),
                    new ProjectParameter("Extra", GetProductList())
                };
        }

        /// <summary>
        /// Distinct core names of the main systems, comma-joined in first-seen order, for example
        /// "Racks,Lockers".
        /// </summary>
        public string GetProductList()
        {
            List<string> productList = new List<string>();

            foreach (SystemRef systemRef in GetMainSystems())
            {
                CoreSystem coreSystem = systemRef.GetCoreSystem<CoreSystem>();
                productList.Add(coreSystem.GetCoreName());
            }

            return string.Join(",", productList.Distinct());
        }

        /// <summary>
        /// First system whose GetName for this project matches, or null.
        /// </summary>
        public SystemRef GetSystemFromName(string name)
        {
            return GetSystems().FirstOrDefault(system => system.GetName(this) == name);
        }

        public GenericCollection<SystemRef> GetSystems()
        {
            GenericCollection<SystemRef> systems = new GenericCollection<SystemRef>();

            foreach (Room room in Rooms)
            {
                systems.AddRange(room.GetSystems());
            }

            return systems;
        }

        /// <summary>
        /// Checks main systems only; a core system that is not a BaseSystem is passed to
        /// HasElectricalOptions as null.
        /// </summary>
        public bool HasElectricalSystems()
        {
            return GetMainSystems().Any(systemRef => ElectricalOptionsCommand.HasElectricalOptions(systemRef.SystemTortatia as BaseSystem));
        }

        public void InitializeCaption()
        {
            MoDrawMain.Instance.SetCaption(GetDisplayName());
        }

        public void InitializeSystems()
        {
            foreach (SystemRef systemRef in GetSystems())
            {
                systemRef.Initialize();
            }
        }

        /// <summary>
        /// With one-system mode off everything is visible; with it on, only a selected system that
        /// is not a reference is.
        /// </summary>
        public bool IsSystemVisible(SystemRef systemRef)
        {
            if (!ShowOneSystem)
            {
                return true;
            }

            return (systemRef != null && systemRef.IsSelected && !systemRef.IsRef);
        }

        /// <summary>
        /// Does nothing outside the MoNet application; any answer other than No keeps the link, and
        /// No clears Lead and AutoID to null.
        /// </summary>
        public void KeepOpportunity()
        {
            if (MoNetMain.GetApplication() != MoNetMain.ApplicationEnum.MoNet)
            {
                return;
            }

            string client = "";
            LeadInfo leadInfo = MoNetMain.LoadLeadInfo(Lead);

            if (leadInfo != null)
            {
                client = leadInfo.Client;
            }

            DialogResult result = MessageBox.Show("Do you want to keep this project associated with opportunity " + AutoID + "\n\n" + client,
                "MoNet 2.0", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result != DialogResult.No)
            {
                return;
            }

            Lead = null;
            AutoID = null;
        }

        /// <summary>
        /// Has a side effect: for either sentinel it copies the sentinel into AutoID before
        /// reporting false; null or "" also gives false.
        /// </summary>
        public bool LeadExists()
        {
            switch (Lead)
            {
                case OpportunityTest:
                    AutoID = Lead;
                    return false;
                case OpportunityConsultation:
                    AutoID = Lead;
                    return false;
                default:
                    return !string.IsNullOrEmpty(Lead);
            }
        }

        /// <summary>
        /// Discards or flags the custom discount, then marks the BOM Modified so ForceCalculate and
        /// CreateMoDrawQuote keep the manual edits instead of recalculating, and finally bumps the
        /// modified date.
        /// </summary>
        public void ManuallyModified()
        {
            ResetCustomDiscount();
            BOM.Modified = true;
            UpdateProject();
        }

        public void PreviewPricingSystem()
        {
            MoMoneyReport.Preview(this, "BOMPricingPerSystem.frx");
        }

        public void PrintPricingSystem()
        {
            MoMoneyReport.Print(this, "BOMPricingPerSystem.frx");
        }

        public void RaiseSystemsChanged()
        {
            if (SystemsChanged != null)
            {
                SystemsChanged();
            }
        }

        /// <summary>
        /// Same loop as InitializeSystems; UpgradeGrowRak calls it after swapping core systems.
        /// </summary>
        public void Rebind()
        {
            foreach (SystemRef systemRef in GetSystems())
            {
                systemRef.Initialize();
            }
        }

        public void RebindAfter()
        {
            Correct();
            Rebind();
            AfterLoading();
        }

        /// <summary>
        /// Temporarily makes this the open project in MoDrawMain.Instance, so the editor and other
        /// code that reads that project during AfterLoading work on this one, then puts the
        /// previous project back.
        /// </summary>
        public void RebindProject()
        {
            Project backup = MoDrawMain.Instance.Project;
            MoDrawMain.Instance.Project = this;
            Correct();
            Rebind();
            AfterLoading();
            MoDrawMain.Instance.Project = backup;
        }

        public void ResetCustomDiscount()
        {
            ResetCustomDiscount("Seeing as you modified this quote,");
        }

        /// <summary>
        /// The percentage is read before the check, with GlobalDiscount as a fraction: 0.125 shows
        /// as "12.5%". Only a BOM with CustomDiscount set produces a warning.
        /// </summary>
        public void ResetCustomDiscount(string message)
        {
            float discount = BOM.GlobalDiscount() * 100f;
            if (!BOM.CustomDiscount)
            {
                return;
            }

            // Tortatia users keep the custom discount and only get a reminder. All other users lose
            // it, and the message says so.
            if (MoClientAccess.IsTortatia())
            {
                CustomDiscountWarning(message, string.Format("please re-check the special discount ({0:0.0}%) before saving.", discount));
            }
            else
            {
                BOM.CustomDiscount = false;
                CustomDiscountWarning(message, string.Format("the special discount ({0:0.0}%) has been discarded.", discount));
            }
        }

        /// <summary>
        /// Returns null without a real lead. Otherwise lead data is refreshed, an unmodified BOM is
        /// recalculated, and the discount level is pushed into PriceConverterService before the
        /// header and lines are built.
        /// </summary>
        public MoDrawQuote CreateMoDrawQuote(string currentUser)
        {
            if (!LeadExists())
            {
                return null;
            }

            UpdateLeadInfo();

            if (!BOM.IsModified())
            {
                CalculateQuote(BOM.TotalListPrice);
                BOM.Finish();
                BOM.UpdateNum();
            }

            BOM.CalculateDiscount();

            PriceConverterService.SetDiscountLevelDirect(DiscountLevel);
            MoDrawQuote quote = CreateMoDrawQuote(this, currentUser);

            foreach (MoDrawQuoteLine line in CreateMoDrawQuoteLines(BOM))
            {
                quote.Lines.Add(line);
            }

            return quote;
        }

        /// <summary>
        /// Header totals are all read from the BOM as it stands, so callers recalculate first.
        /// </summary>
        private static MoDrawQuote CreateMoDrawQuote(Project project, string currentUser)
        {
            return new MoDrawQuote
            {
                User = currentUser,
                Project = project.Name,
                OpportunityId = project.Lead,
                Currency = project.Currency,
                Discount = project.BOM.GlobalDiscount(),
                Freight = project.BOM.TotalTransport,
                Profit = project.BOM.Profit,
                CustomerPrice = project.BOM.CustomerPrice(),
                GrossProfit = project.BOM.GrossProfit(),
                FixedCosts = project.BOM.InstallationFixedCost,
                InstallCost = project.BOM.InstallationHourlyCost,
                InstallTime = project.BOM.TotalInstallTime(),
                Installation = project.BOM.TotalInstallCost(),
                LinearFeet = project.GetLinearFeet(),
                PaintUpcharge = project.BOM.GetPaintUpCharge().Sum(),
                SteelSurcharge = project.BOM.SteelSurcharge,
                PurchasePrice = project.BOM.TotalPurchasePrice(),
                TotalWeight = project.BOM.Materials.TotalWeight(),
                Lines = new List<MoDrawQuoteLine>()
            };
        }

        /// <summary>
        /// An iterator: UpdateMaterialFromServer and the grouping run only when enumeration starts.
        /// Resell materials are grouped apart and carry no discount; others get the global
        /// discount.
        /// </summary>
        private static IEnumerable<MoDrawQuoteLine> CreateMoDrawQuoteLines(BOM quote)
        {
            quote.UpdateMaterialFromServer();
            GenericCollection<Material> materials = quote.GetFlatMaterials();
            IEnumerable<Material> materialsToDiscount = materials.Where(x => x.MaterialType != Material.MaterialEnum.Resell);
            IEnumerable<Material> buyoutMaterials = materials.Where(x => x.MaterialType == Material.MaterialEnum.Resell);

            IEnumerable<IGrouping<string, Material>> materialsById = materialsToDiscount.GroupBy(x => x.GetProduct2Id());
            IEnumerable<IGrouping<string, Material>> buyoutGroups = buyoutMaterials.GroupBy(x => x.GetProduct2Id());

            foreach (var materialById in materialsById)
            {
                // Price and ListPrice both hold the group's total, for example two lines of 100
                // and 50 under one Product2Id give 150, with DiscountedPrice from DiscountService
                // at the global discount. A null id falls back to a fixed Product2Id.
                MoDrawQuoteLine line = new MoDrawQuoteLine
                {
                    Product2Id = materialById.Key ?? "01ti0000005C74MAAS",
                    Discount = quote.GlobalDiscount(),
                    Price = materialById.Sum(x => x.TotalPrice()),
                    ListPrice = materialById.Sum(x => x.TotalPrice()),
                    DiscountedPrice = DiscountService.GetDiscountedPrice(materialById.Sum(x => x.TotalPrice()), quote.GlobalDiscount())
                };

                // Groups whose total is zero or negative produce no line.
                if (line.Price > 0)
                {
                    yield return line;
                }
            }

            foreach (var materialById in buyoutGroups)
            {
                MoDrawQuoteLine line = new MoDrawQuoteLine
                {
                    Product2Id = materialById.Key ?? "01ti0000005C74MAAS",
                    Discount = 0,
                    Price = materialById.Sum(x => x.TotalPrice()),
                    ListPrice = materialById.Sum(x => x.TotalPrice()),
                    DiscountedPrice = materialById.Sum(x => x.TotalPrice())
                };

                if (line.Price > 0)
                {
                    yield return line;
                }
            }

            if (quote.SteelSurcharge > 0)
            {
                // Need to provide steel surcharge as the product2id
                yield return new MoDrawQuoteLine
                {
                    Product = "SteelSurcharge",
                    Product2Id = "01t1Y000008zwiNQAQ",
                    Description = "Steel Surcharge",
                    Discount = 0,
                    Price = quote.SteelSurcharge,
                    ListPrice = quote.SteelSurcharge,
                    DiscountedPrice = quote.SteelSurcharge
                };
            }
        }

        /// <summary>
        /// Selects in the current room, refreshes the elevation view and redraws the canvas.
        /// </summary>
        public void SelectSystem(SystemRef systemRef)
        {
            CurrentRoom.SelectObject(systemRef);
            MoDrawMain.Instance.FormMain.ElevationInitializeSystems();
            CanvasEnvironment.Redraw(false);
        }

        /// <summary>
        /// Setting either code re-derives the discount level, which can also bump the modified date
        /// through SetDiscountLevel.
        /// </summary>
        public void SetCountrySate(string country, string state)
        {
            Country = country;
            State = state;
            UpdateDiscountLevel();
        }

        public void SetCulture(string culture)
        {
            Culture = culture;
            Globalization.SetDocumentCulture(culture);
        }

        /// <summary>
        /// The level is always pushed into the BOM, but UpdateProject runs only on an actual
        /// change, so repeated reads through GetDiscountLevel leave the modified date alone.
        /// </summary>
        public void SetDiscountLevel(string discountLevel)
        {
            bool hasUpdate = DiscountLevel != discountLevel;

            DiscountLevel = discountLevel;
            BOM.SetDiscountLevel(DiscountLevel);

            if (hasUpdate)
            {
                UpdateProject();
            }
        }

        /// <summary>
        /// Returns null when the user cancels. The TEST and CONSULTATION entries are offered only
        /// to Tortatia users.
        /// </summary>
        public static string ShowLeadForm()
        {
            // Each row's first cell goes into the UniqueId column; the sentinel rows put the
            // sentinel in both the UniqueId and ID columns.
            ListForm form = new ListForm();
            form.SetTitle("Leads");
            form.AddColumn("UniqueId", "#", 3f, false);
            form.AddColumn("ID", "ID", 15f, true);
            form.AddColumn("Description", "Description", 40f, true);
            form.AddColumn("AMD", "AMD", 14f, true);
            form.AddColumn("RSM", "RSM", 14f, true);
            form.AddColumn("ISC", "ISC", 14f, true);

            if (MoClientAccess.IsTortatia())
            {
                form.AddRow(new object[] { OpportunityTest, OpportunityTest, "Test", "", "", "" });
                form.AddRow(new object[] { OpportunityConsultation, OpportunityConsultation, "Consultation", "", "", "" });
            }

            foreach (LeadInfo leadInfo in MoNetMain.GetLeads())
            {
                form.AddRow(new object[] { leadInfo.Id, leadInfo.AutoID, leadInfo.Title, leadInfo.AMD, leadInfo.RSM, leadInfo.ISC });
            }

            if (form.ShowDialog() != DialogResult.OK)
            {
                return null;
            }

            return form.GetValue();
        }

        /// <summary>
        /// Leaves everything as is when there is no real lead or the service returns null. Country
        /// and state descriptions become codes, and SetCountrySate runs before City and ZIP, so the
        /// discount level follows the new location.
        /// </summary>
        public void UpdateLeadInfo()
        {
            if (!LeadExists())
            {
                return;
            }

            LeadInfo leadInfo = MoNetMain.LoadLeadInfo(Lead);
            if (leadInfo == null)
            {
                return;
            }

            LeadInfo = leadInfo;
            string country = Tortatia.MoMoney.Country.FromDescription(leadInfo.Country).Code;
            string state = ProvinceState.FromDescription(country, leadInfo.State)?.Code;
            AutoID = leadInfo.AutoID;
            RequestedDeliveryDate = leadInfo.RequestedDeliveryDate;
            RevisedRequestedDeliveryDate = leadInfo.RevisedRequestedDeliveryDate;
            StageName = leadInfo.StageName;
            ProductType = leadInfo.ProductType;
            Client = leadInfo.Client;
            Address = leadInfo.Address;
            SetCountrySate(country, state);
            City = leadInfo.City;
            ZIP = leadInfo.ZIP;
            Currency = leadInfo.Currency;
            Market = leadInfo.Market;
        }

        /// <summary>
        /// With a real lead the address uses LeadInfo's descriptions; otherwise the stored codes
        /// are turned back into descriptions.
        /// </summary>
        public Tortatia.MoMoney.Address GetShippingAddress()
        {
            if (LeadExists())
            {
                return new Tortatia.MoMoney.Address { Country = LeadInfo?.Country, State = LeadInfo?.State };
            }

            (string country, string state) = GetCountryStateDescriptions(Country, State);
            return new Tortatia.MoMoney.Address { Country = country, State = state };
        }

        /// <summary>
        /// Looks up descriptions for both codes, for example "CA" and "QC" give the country and
        /// province names; the state must belong to that country, and either part is null when no
        /// match is found.
        /// </summary>
        public static (string, string) GetCountryStateDescriptions(string countryCode, string stateCode)
        {
            string countryDescription = Tortatia.MoMoney.Country.FromCode(countryCode)?.Description;
            ProvinceState provinceState = ProvinceState.All.FirstOrDefault(x => x.Country == countryCode && x.Code == stateCode);
            return (countryDescription, provinceState?.Description);
        }

        public void UpdateProject()
        {
            UpdateProject(Clock.Now);
        }

        /// <summary>
        /// Every edit path ends here: the modified date moves, which also pushes back the expiry,
        /// and the discount is recalculated.
        /// </summary>
        private void UpdateProject(DateTime dateTime)
        {
            UpdateModifiedDate(dateTime);
            BOM.CalculateDiscount();
        }

        /// <summary>
        /// Rebuilds the shared message list from scratch. Only color surcharges add errors, and
        /// errors alone decide the result; warnings, notes and each enabled system's own Validate
        /// messages are shown but never fail it.
        /// </summary>
        public bool Validate()
        {
            MessageManager messages = MessageManager.Instance;
            PaintUpCharge paintUpCharge = BOM.GetPaintUpCharge();
            messages.Clear();

            // Past the red-line stage the planned-ship-date note is shown; before it, the budget
            // note.
            if (HasCrossedRedLine())
            {
                messages.AddNote(Globalization.GetText("Message.Quote.PlannedShipDate"));
            }
            else
            {
                messages.AddNote(Globalization.GetText("Message.Quote.Budget"));
            }

            messages.AddNote(Globalization.GetText("Message.Quote.All"));
            messages.AddNote(Globalization.GetText("Message.TaxesAndCustomExtra"));
            messages.AddNote(Globalization.GetText("Message.Quote.FormalProposal"));

            if (paintUpCharge.CustomMetallicColorSum() > 0f)
            {
                messages.AddError(Globalization.GetText("Message.WarningColor"));
            }

            if (IsSeismicZoneTooSmall())
            {
                int defaultSeismicZone = GetDefaultSeismicZone();
                int seismicZone = SeismicZone.Value;
                string warning = string.Format("The default seismic zone for this region is {0} but the zone {1} has been set.", defaultSeismicZone, seismicZone);
                messages.AddWarning(warning);
            }

            if (BOM.HasSteelSurchargeWithoutWeight())
            {
                messages.AddNote(Globalization.GetText("Message.SteelSurchargeWithoutWeight"));
            }

            if (paintUpCharge.CustomColorSum() > 0f)
            {
                messages.AddError(Globalization.GetText("Message.WarningColor"));
            }

            if (BOM.IsWeird())
            {
                messages.AddNoteNotPrintable(Globalization.GetText("Message.WarningPricing"));
            }

            if (BOM.HasUnknownPainting())
            {
                messages.AddNote(Globalization.GetText("Message.WarningPainting"));
            }

            foreach (SystemRef systemRef in GetSystems())
            {
                if (systemRef.Enabled)
                {
                    systemRef.SystemTortatia?.Validate();
                }
            }

            messages.AddImportantWithoutPopup(Globalization.GetDocumentText("Message.Note.SoleResponsability"));
            messages.AddImportantWithoutPopup(Globalization.GetDocumentText("Message.Note.FrontInMultiplePieces"));
            messages.AddImportantWithoutPopup(Globalization.GetDocumentText("Message.Note.RustCorrosion"));

            MoDrawMain.Instance.FormMain?.UpdateMessages();
            MessageForm.Instance.ShowOnce();

            bool isValid = !messages.HasError();
            MoDrawMain.Instance.FormMain?.UpdateMessages();
            return isValid;
        }

        /// <summary>
        /// Tortatia users wait for the save behind a progress dialog. Everyone else saves in the
        /// background without waiting.
        /// </summary>
        public void SaveMoNetQuote()
        {
            // The user name is lower-cased before it goes into the quote; no lead means nothing is
            // saved.
            string currentUser = MoClientProxy.Instance.CurrentUser.User.ToLower();
            MoDrawQuote quote = CreateMoDrawQuote(currentUser);
            if (quote == null)
            {
                return;
            }

            if (MoClientAccess.IsTortatia())
            {
                UIService.ShowProgress(() => { MoNetHelper.Instance.SaveQuote2(quote); });
                return;
            }

            Task.Run(() => { MoNetHelper.Instance.SaveQuote(quote); });
        }

        /// <summary>
        /// Compares positionally and ignores prices, so the same materials in a different order
        /// count as different.
        /// </summary>
        private static bool AreQuotesEquals(BOM quoteA, BOM quoteB)
        {
            if (quoteA.Materials.Count != quoteB.Materials.Count)
            {
                return false;
            }

            for (int i = 0; i <= quoteA.Materials.Count - 1; i++)
            {
                Material materialA = quoteA.Materials[i];
                Material materialB = quoteB.Materials[i];

                if (!materialA.EqualsWithoutPrice(materialB))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Room names become level-1 comments and system global names level-2 comments, each name
        /// once per room; the name list is reset per room so a name repeats under each room it
        /// appears in. Disabled systems are skipped.
        /// </summary>
        private void CalculateQuote(BOM quote)
        {
            GenericCollection<string> systemNames = new GenericCollection<string>();
            quote.Clear();
            quote.Initialize();
            quote.SetDiscountLevel(GetDiscountLevel());

            foreach (Room room in Rooms)
            {
                systemNames.Clear();
                quote.AddComment(1, string.Format(Globalization.GetDocumentText("Room {0}"), room.RoomName()));

                foreach (SystemRef systemRef in room.Systems)
                {
                    if (!systemRef.Enabled)
                    {
                        continue;
                    }

                    if (!systemNames.Contains(systemRef.GetGlobalName()))
                    {
                        quote.AddComment(2, systemRef.GetGlobalName());
                        systemNames.Add(systemRef.GetGlobalName());
                    }
                    // Each enabled system writes its own materials into the BOM passed in, not
                    // into the project's BOM, which lets GetDiff and QuoteNeedUpdate price into
                    // scratch BOMs.
                    systemRef.SystemTortatia.Calculate(quote);
                }
            }

            // Clearing Modified marks the BOM as calculated, so ForceCalculate and
            // CreateMoDrawQuote will recalculate it later.
            quote.Modified = false;
            quote.SetSystemName("");
            quote.CalculateDiscount();
        }

        private int GetDefaultSeismicZone()
        {
            return MoDrawMain.Instance.GetDefaultSeismicZone(Country, State);
        }

        /// <summary>
        /// True when the set zone is below the region default, for example default 2 with zone 1;
        /// equal zones pass.
        /// </summary>
        private bool IsSeismicZoneTooSmall()
        {
            int defaultSeismicZone = GetDefaultSeismicZone();
            return SeismicZone.Value < defaultSeismicZone;
        }

        /// <summary>
        /// The flag is cleared even when no dialog can be shown, so the warning appears at most
        /// once per process.
        /// </summary>
        private static void CustomDiscountWarning(string message1, string message2)
        {
            if (!ShowDiscountWarning)
            {
                return;
            }

            if (Environment.UserInteractive)
            {
                MessageBox.Show("There is a special discount on this quote.\r\n" + message1 + "\r\n\r\n" + message2, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            ShowDiscountWarning = false;
        }

        private string GetCountryDescription()
        {
            return Tortatia.MoMoney.Country.FromCode(Country)?.Description;
        }

        private bool HasProduct(string product)
        {
            return Rooms.SelectMany(room => room.Systems).Any(systemRef => systemRef.SystemTortatia.GetProductName() == product);
        }

        /// <summary>
        /// Skipped when there is no main form, as in headless runs.
        /// </summary>
        private void InitializeSystemEditor()
        {
            if (MoDrawMain.Instance.FormMain == null)
            {
                return;
            }
            MoDrawMain.Instance.FormMain.Initialize(this);
        }

        /// <summary>
        /// Rebuilds the drawing into a scratch BOM under a wait cursor and reports whether it
        /// differs from the stored BOM, ignoring prices.
        /// </summary>
        private bool QuoteNeedUpdate()
        {
            BOM quote = new BOM();

            if (NeedUpdate)
            {
                return true;
            }

            CursorService.Enter(Cursors.WaitCursor);
            CalculateQuote(quote);
            quote.Finish(Name);
            CursorService.Leave();

            return !AreQuotesEquals(BOM, quote);
        }

        /// <summary>
        /// When no discount matches the location, the previous level stays.
        /// </summary>
        private void UpdateDiscountLevel()
        {
            DiscountInfo info = DiscountInfo.GetDiscount(Country, State);
            if (info == null)
            {
                return;
            }

            SetDiscountLevel(info.Code);
        }

        /// <summary>
        /// Fires LastModifiedDateChanged after the BOM has the new date.
        /// </summary>
        private void UpdateModifiedDate(DateTime dateTime)
        {
            DateModified.Value = dateTime;
            BOM.SetLastModified(DateModified.Value);

            if (LastModifiedDateChanged != null)
            {
                LastModifiedDateChanged();
            }
        }

        public Quote CreateQuote()
        {
            ForceCalculate();
            return BOM.CreateQuote();
        }

        /// <summary>
        /// A manually modified BOM is left exactly as it is; otherwise it is recalculated with the
        /// current list price passed in, so a change in total can reset a custom discount.
        /// </summary>
        public void ForceCalculate()
        {
            if (BOM.IsModified())
            {
                return;
            }

            CalculateQuote(BOM.TotalListPrice);
            BOM.Finish();
        }

        /// <summary>
        /// Leading space so the result can be appended directly to a title: " PA#123", or "" with
        /// no custom discount.
        /// </summary>
        public string GetPANumber()
        {
            if (!BOM.CustomDiscount)
            {
                return "";
            }

            return " PA#" + BOM.PANumber;
        }

        public bool ExplosionOk()
        {
            return ExplosionOk(CreateQuote());
        }

        /// <summary>
        /// The explosion request runs on the thread pool and WaitResult blocks until it returns;
        /// the quote passes when no returned line has HasError set.
        /// </summary>
        public bool ExplosionOk(Quote quote)
        {
            var updatedQuote = Task.Run(() =>
            {
                return MoClientProxy.Instance.Explode(quote);
            }).WaitResult();

            bool ok = !updatedQuote.Lines.Any(x => x.HasError);

            return ok;
        }

        private string Title;
        public void SetTitle(string title)
        {
            Title = title;
        }

        public string GetTitle()
        {
            return Title;
        }

        public bool HasCrossedRedLine()
        {
            return QuoteProcess.HasCrossedRedLine(StageName);
        }

        /// <summary>
        /// Maps the product type to badge colors and text; 3 and 4 share the red badge, and
        /// anything else, including 0, gets the neutral "Type ?".
        /// </summary>
        public (Color foreColor, Color backColor, string description) GetProductTypeInfo()
        {
            switch (GetProductType())
            {
                case 1:
                    return (Color.Black, Color.LightGreen, "Type 1");
                case 2:
                    return (Color.Black, Color.Yellow, "Type 2");
                case 3:
                case 4:
                    return (Color.White, Color.Red, "Type 3-4");
                default:
                    return (Color.Black, SystemColors.Control, "Type ?");
            }
            
        }

        public bool IsPlanned()
        {
            return PlannedShipDate.Exists;
        }

        /// <summary>
        /// Posts both dates to the opportunity as an anonymous object.
        /// </summary>
        public void UpdateOpportunityPSD()
        {
            dynamic opportunity = new
            {
                PlannedShipDate = PlannedShipDate.ToDate(),
                PlannedShipDateExpiry = PlannedShipDateExpiry.ToDate()
            };
            MoNetHelper.Instance.PostOpportunity(Lead, opportunity);
        }

        /// <summary>
        /// Prices the BOM, refreshes materials from the server, then takes the highest type.
        /// </summary>
        private int CalculateProductType()
        {
            CreateQuote();
            BOM.UpdateMaterialFromServer();
            return GetProductType();
        }

        /// <summary>
        /// Highest of the BOM type and each system's minimum type; systems with no core count as 0,
        /// so BOM 1 with systems 2 and 3 gives 3, and no systems at all leaves the BOM type.
        /// </summary>
        public int GetProductType()
        {
            int bomProductType = BOM.GetProductType();
            int maxSystemProductType = GetSystems().Select(x => x.SystemTortatia?.GetMinimalProductType() ?? 0).DefaultIfEmpty(0).Max();
            return Math.Max(maxSystemProductType, bomProductType);
        }

        public void UpdateOpportunityProductType(string productType)
        {
            dynamic opportunity = new
            {
                ProductType = productType
            };
            MoNetHelper.Instance.PostOpportunity(Lead, opportunity);
        }

        /// <summary>
        /// Only types 1 and 2 are posted; 3, 4 or 0 send nothing and leave the opportunity's value
        /// unchanged.
        /// </summary>
        public void UpdateOpportunityProductType(int productType)
        {
            if (productType == 1 || productType == 2)
            {
                UpdateOpportunityProductType($"Type {productType}");
            }
        }

        /// <summary>
        /// Sums square feet over BaseSystem cores; with none the total is 0.
        /// </summary>
        public float GetOverallCanopy()
        {
            var canopy = GetSystems()
                .Select(x => x.SystemTortatia)
                .OfType<BaseSystem>()
                .Select(x => x.GetSquareFeet())
                .DefaultIfEmpty(0)
                .Sum();

            return canopy;
        }

        /// <summary>
        /// Uses the float's default formatting, for example "1250 SQ. FT.".
        /// </summary>
        public string GetOverallCanopyText()
        {
            return $"{GetOverallCanopy()} SQ. FT.";
        }

        /// <summary>
        /// Clears the link with "" rather than the null KeepOpportunity uses; LeadExists treats
        /// both as no lead.
        /// </summary>
        public void ResetOpportunity()
        {
            Lead = "";
            AutoID = "";
        }

        /// <summary>
        /// Switches to the test sentinel with empty lead data and no stage, so stage checks fall
        /// back to New.
        /// </summary>
        public void SetTestOpportunity()
        {
            Lead = OpportunityTest;
            AutoID = OpportunityTest;
            LeadInfo = new LeadInfo();
            StageName = null;
        }

        /// <summary>
        /// BeforeSave runs first so names and QuoteName are current in the serialized bytes.
        /// </summary>
        public byte[] SaveContent()
        {
            BeforeSave();
            return MoDrawSerializer.Instance.SaveToBytes(this);
        }

        public void ResetReadOnly()
        {
            IsReadOnly = false;
            ReadOnlyReason = string.Empty;
        }

        /// <summary>
        /// Each reason is appended after a CRLF, so a first reason "A" on a null or empty value
        /// gives "\r\nA".
        /// </summary>
        public void AddReason(string reason)
        {
            IsReadOnly = true;
            ReadOnlyReason += "\r\n" + reason;
        }

        /// <summary>
        /// Null unless LeadInfo exists and flags an update; the text names the close date and/or
        /// requested delivery date that need confirming.
        /// </summary>
        public string GetOpportunityIssueMessage()
        {
            if (LeadInfo == null)
            {
                return null;
            }

            if (!LeadInfo.NeedUpdate)
            {
                return null;
            }

            var stringBuilder = new StringBuilder();

            stringBuilder.AppendLine(Globalization.GetText("Message.Quote.ReadOnly"));
            stringBuilder.AppendLine();
            stringBuilder.AppendLine(Globalization.GetText("Message.Quote.ReadOnly.Confirmation"));
            stringBuilder.AppendLine();

            if (LeadInfo.NeedUpdateCloseDate)
            {
                stringBuilder.AppendLine(Globalization.GetText("Message.Quote.ReadOnly.Confirmation.CloseDate"));
            }

            if (LeadInfo.NeedUpdateDateRDD)
            {
                stringBuilder.AppendLine(Globalization.GetText("Message.Quote.ReadOnly.Confirmation.RDD"));
            }

            stringBuilder.AppendLine();
            stringBuilder.AppendLine(Globalization.GetText("Message.Quote.ReadOnly.Confirmation.AskToOpen"));

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Updating the project resets DateModified to now, so the expiration becomes now plus 30
        /// days.
        /// </summary>
        public void UpdateExpirationDate()
        {
            bool ok = UIService.ShowWarning("Are you sure you want to update the expiration date ?", "Question",
                              UIServiceButtons.YesNo) == UIServiceResult.Yes;
            if (!ok)
            {
                return;
            }

            UpdateProject();
        }

        /// <summary>
        /// Builds a request for this project, fetches all matching requests, and shows a notice
        /// instead of the window when there are none.
        /// </summary>
        public void ShowFreightRequests()
        {
            FreightRequest requestRequest = FreightRequestHelper.CreateRequest(this);
            FreightRequest[] freightRequests = FreightRequestHelper.GetAllRequests(requestRequest);

            if (!freightRequests.Any())
            {
                Platform.ShowInformation("No freight request found for this project.");
                return;
            }

            UIService.OpenWindow(FreightRequestsViewModel.FromFreightRequests(freightRequests, requestRequest));
        }
    }
}
