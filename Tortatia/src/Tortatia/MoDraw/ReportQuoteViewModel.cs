/*
 * Builds a quote report grid. It pulls opportunities from MoClientProxy by stage, by a recent-PO
 * query or by an order-number pattern, pairs each with its stored MoDraw quote through
 * SyncedQuoteId, and turns them into Item rows. LoadData and SearchOrderId fetch inside
 * Progress.Run and hand the rows to SetItems inside UIService.InvokeMainAsync. SetItems keeps the
 * full list in AllItems, and ApplyFilter copies into Items the rows matching SearchText over the
 * visible searchable columns. The Assign and Operation commands act on Items.Selected; each Update
 * helper writes one quote field through MoClientProxy and changes the row only when that call
 * returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Tortatia.MoDraw.Menus;
using Tortatia.MoMoney;
using Tortatia.MoMoney2;
using Tortatia.MoNet;
using Serilog;
using Utils.Core;

namespace Tortatia.MoDraw
{
    /// <summary>
    /// Rows reach the grid only through SetItems followed by ApplyFilter. Code that replaces
    /// AllItems without calling ApplyFilter leaves Items, TotalList and TotalCount stale.
    /// </summary>
    public class ReportQuoteViewModel : NotifyObject
    {
        /// <summary>
        /// Compared with the opportunity StageName. Only rows in StagePreliminaryBooking get a
        /// milestone text from GetMilestone and keep their status after UpdateExpiredItems.
        /// </summary>
        public const string StagePreliminaryBooking = "Preliminary Booking";
        public const string StageBestCase = "Overcome Objections / Best Case";

        /// <summary>
        /// Status values are compared with the Status stored on each quote and written back
        /// verbatim by UpdateQuoteStatus, so renaming one changes which existing quotes match it.
        /// StatusEmpty is also what GetItems gives rows without a quote or with a null quote
        /// status.
        /// </summary>
        public const string StatusEmpty = "";
        public const string StatusNew = "Nouvelle";
        public const string StatusTechnic = "Au technique";
        public const string StatusTechnicWaiting = "Au technique (en attente)";
        public const string StatusTechnicToValidate = "Au technique (à valider)";
        public const string StatusMode = "Modes opératoires";
        public const string StatusToReserve = "À planifier";
        public const string StatusToReserveWaiting = "À planifier (en attente)";
        public const string StatusPlannable = "Planifiable (en attente des ventes)";
        public const string StatusReserved = "Réservée";
        public const string StatusExpired = "Expirée";

        /// <summary>
        /// Holds every status including StatusEmpty, so LoadAll also lists preliminary-booking
        /// opportunities that have no quote or no status yet. ListAllExceptPlannableCommand builds
        /// its filter from this array minus StatusPlannable, which leaves ten of the eleven values.
        /// </summary>
        private static readonly string[] AllStatus = { StatusEmpty, StatusNew, StatusTechnic, StatusTechnicWaiting, StatusTechnicToValidate, StatusMode, StatusToReserve, StatusToReserveWaiting, StatusPlannable, StatusReserved, StatusExpired };
        /// <summary>
        /// Maps grid column names to the text each row contributes to the search.
        /// GetSearchableColumns keeps only the entries whose key appears in Items.VisibleColumns,
        /// so a hidden column is not searched, and a visible column missing from this map is never
        /// searched.
        /// </summary>
        private static readonly Dictionary<string, Func<Item, string>> SearchableColumns = new Dictionary<string, Func<Item, string>>
        {
            ["OrderId"] = x => x.OrderId,
            ["OpportunityId"] = x => x.OpportunityId,
            ["Description"] = x => x.Description,
            ["QuoteName"] = x => x.QuoteName,
            ["ProductType"] = x => x.ProductType,
            ["Status"] = x => x.Status,
            ["OpportunityMilestone"] = x => x.OpportunityMilestone,
            ["Milestone"] = x => x.Milestone,
            ["Technician"] = x => x.Technician,
            ["TechPostValid"] = x => x.TechPostValid,
            ["NoteCSR"] = x => x.NoteCSR,
            ["OrderEntryNote"] = x => x.OrderEntryNote,
            ["Products"] = x => x.Products,
            ["ProductLines"] = x => x.ProductLines,
            ["Project"] = x => x.Project,
            ["TortatiaCSR"] = x => x.TortatiaCSR,
            ["TortatiaRSM"] = x => x.TortatiaRSM,
            ["CustomerName"] = x => x.CustomerName,
            ["Country"] = x => x.Country,
        };

        /// <summary>
        /// Unfiltered rows from the last load. Items holds the subset that matches SearchText and
        /// is rebuilt from this list by ApplyFilter.
        /// </summary>
        private List<Item> AllItems { get; set; } = new List<Item>();
        private string _SearchText;

        public string Title { get; set; }
        /// <summary>
        /// Both flags are set through SetShowOrderId and SetShowCloseDate so the view is notified.
        /// Loads by status turn them off, while the order-number search and the recent-PO listing
        /// turn them on.
        /// </summary>
        public bool ShowOrderId { get; set; }
        public bool ShowCloseDate { get; set; }

        /// <summary>
        /// Grid model whose Selected rows are the target of every Assign and Operation command, and
        /// whose VisibleColumns decide which columns the search reads.
        /// </summary>
        public DataGridViewModel<Item> Items { get; }

        /// <summary>
        /// Each assignment re-runs ApplyFilter at once, so typing filters the rows already loaded
        /// without going back to the server.
        /// </summary>
        public string SearchText
        {
            get => _SearchText;
            set { _SearchText = value; NotifyProperties(nameof(SearchText)); ApplyFilter(); }
        }

        /// <summary>
        /// Both totals cover only the rows currently in Items after filtering, not AllItems.
        /// ApplyFilter raises change notifications for both after each rebuild.
        /// </summary>
        public double TotalList => Items.Select(x => x.ListPrice).Sum();
        public int TotalCount => Items.Count;

        public ProgressViewModel Progress { get; }

        public DelegateCommand AssignTechUserCommand { get; }
        public DelegateCommand AssignTechHoursCommand { get; }
        public DelegateCommand AssignTechPostValidateCommand { get; }
        public DelegateCommand AssignTechPostInvalidateCommand { get; }
        public DelegateCommand OperationOpenProjectCommand { get; }
        public DelegateCommand OperationOpenFolderCommand { get; }
        public DelegateCommand OperationUpdateCommand { get; }
        public DelegateCommand OperationUpdateMoNetCommand { get; }
        public DelegateCommand OperationShowErrorsCommand { get; }
        public DelegateCommand OperationCopyErrorsCommand { get; }
        public DelegateCommand AssignNoteOrderEntryCommand { get; }
        public DelegateCommand AssignNoteCSRCommand { get; }
        public DelegateCommand AssignSendCommand { get; }
        public DelegateCommand AssignUnSendCommand { get; }
        public DelegateCommand ListAllCommand { get; }
        public DelegateCommand ListAllExceptPlannableCommand { get; }
        public DelegateCommand ListNewCommand { get; }
        public DelegateCommand ListTechnicCommand { get; }
        public DelegateCommand ListTechnicWaitingCommand { get; }
        public DelegateCommand ListTechnicToValidateCommand { get; }
        public DelegateCommand ListModeCommand { get; }
        public DelegateCommand ListToReserveCommand { get; }
        public DelegateCommand ListToReserveWaitingCommand { get; }
        public DelegateCommand ListPlannableCommand { get; }
        public DelegateCommand ListReservedCommand { get; }
        public DelegateCommand ListExpiredCommand { get; }
        public DelegateCommand ListRecentPOWithoutOrdersCommand { get; }
        public DelegateCommand AssignStatusEmptyCommand { get; }
        public DelegateCommand AssignStatusNewCommand { get; }
        public DelegateCommand AssignStatusTechnicCommand { get; }
        public DelegateCommand AssignStatusTechnicWaitingCommand { get; }
        public DelegateCommand AssignStatusTechnicToValidateCommand { get; }
        public DelegateCommand AssignStatusModeCommand { get; }
        public DelegateCommand AssignStatusToReserveCommand { get; }
        public DelegateCommand AssignStatusToReserveWaitingCommand { get; }
        public DelegateCommand AssignStatusPlannableCommand { get; }
        public DelegateCommand AssignStatusReservedCommand { get; }
        public DelegateCommand AssignStatusExpiredCommand { get; }
        public DelegateCommand SearchOrderIdCommand { get; }
        public DelegateCommand ConfigureColumnsCommand { get; }

        /// <summary>
        /// List commands are built without a role method. Status commands up to StatusMode are
        /// built with HasRoleTechnic and the later planning statuses with HasRolePlanner.
        /// UpdateStatus adds a further per-row check for rows already in a planning status.
        /// </summary>
        public ReportQuoteViewModel()
        {
            Title = "Report";

            Progress = new ProgressViewModel();
            Items = new DataGridViewModel<Item>();
            // A change in visible columns can change which columns ApplyFilter searches, hence the
            // subscription.
            Items.VisibleColumnsChanged += VisibleColumnsChanged;

            ListAllCommand = new DelegateCommand(() => LoadAll());
            ListAllExceptPlannableCommand = new DelegateCommand(() => ListStatus(AllStatus.Where(x => x != StatusPlannable).ToArray()));
            // StatusEmpty is included so rows without a quote or a status show up as new.
            ListNewCommand = new DelegateCommand(() => ListStatus(StatusEmpty, StatusNew));
            ListTechnicCommand = new DelegateCommand(() => ListStatus(StatusTechnic));
            ListTechnicWaitingCommand = new DelegateCommand(() => ListStatus(StatusTechnicWaiting));
            ListTechnicToValidateCommand = new DelegateCommand(() => ListStatus(StatusTechnicToValidate));
            ListModeCommand = new DelegateCommand(() => ListStatus(StatusMode));
            ListToReserveCommand = new DelegateCommand(() => ListStatus(StatusToReserve));
            ListToReserveWaitingCommand = new DelegateCommand(() => ListStatus(StatusToReserveWaiting));
            ListPlannableCommand = new DelegateCommand(() => ListStatus(StatusPlannable));
            ListReservedCommand = new DelegateCommand(() => ListStatus(StatusReserved));
            ListExpiredCommand = new DelegateCommand(() => ListStatus(StatusExpired));
            ListRecentPOWithoutOrdersCommand = new DelegateCommand(() => ListRecentPOWithoutOrders());

            AssignStatusEmptyCommand = new DelegateCommand(() => AssignStatus(StatusEmpty), MoClientAccess.HasRoleTechnic);
            AssignStatusNewCommand = new DelegateCommand(() => AssignStatus(StatusNew), MoClientAccess.HasRoleTechnic);
            AssignStatusTechnicCommand = new DelegateCommand(() => AssignStatus(StatusTechnic), MoClientAccess.HasRoleTechnic);
            AssignStatusTechnicWaitingCommand = new DelegateCommand(() => AssignStatus(StatusTechnicWaiting), MoClientAccess.HasRoleTechnic);
            AssignStatusTechnicToValidateCommand = new DelegateCommand(() => AssignStatus(StatusTechnicToValidate), MoClientAccess.HasRoleTechnic);
            AssignStatusModeCommand = new DelegateCommand(() => AssignStatus(StatusMode), MoClientAccess.HasRoleTechnic);
            AssignStatusToReserveCommand = new DelegateCommand(() => AssignStatus(StatusToReserve), MoClientAccess.HasRoleTechnic);
            AssignStatusToReserveWaitingCommand = new DelegateCommand(() => AssignStatus(StatusToReserveWaiting), MoClientAccess.HasRolePlanner);
            AssignStatusPlannableCommand = new DelegateCommand(() => AssignStatus(StatusPlannable), MoClientAccess.HasRolePlanner);
            AssignStatusReservedCommand = new DelegateCommand(() => AssignStatus(StatusReserved), MoClientAccess.HasRolePlanner);
            AssignStatusExpiredCommand = new DelegateCommand(() => AssignStatus(StatusExpired), MoClientAccess.HasRolePlanner);

            AssignTechUserCommand = new DelegateCommand(AssignTechUser, MoClientAccess.HasRoleTechnic);
            AssignTechHoursCommand = new DelegateCommand(AssignTechHours, MoClientAccess.HasRoleTechnic);
            AssignTechPostValidateCommand = new DelegateCommand(AssignTechPostValidate, MoClientAccess.HasRoleTechnic);
            AssignTechPostInvalidateCommand = new DelegateCommand(AssignTechPostUnvalidate, MoClientAccess.HasRoleTechnic);
            AssignNoteOrderEntryCommand = new DelegateCommand(AssignNoteOrderEntry, MoClientAccess.HasRolePlanner);
            AssignNoteCSRCommand = new DelegateCommand(AssignNoteCSR, MoClientAccess.IsTortatia);
            AssignSendCommand = new DelegateCommand(AssignSend, MoClientAccess.IsTortatia);
            AssignUnSendCommand = new DelegateCommand(AssignUnSend, MoClientAccess.IsTortatia);

            OperationOpenProjectCommand = new DelegateCommand(OperationOpenProject);
            OperationOpenFolderCommand = new DelegateCommand(OperationOpenFolder);
            OperationUpdateCommand = new DelegateCommand(OperationUpdate, MoClientAccess.HasRoleTechnic);
            OperationUpdateMoNetCommand = new DelegateCommand(OperationUpdateMoNet, MoClientAccess.IsDeveloper);
            OperationShowErrorsCommand = new DelegateCommand(OperationShowErrors);
            OperationCopyErrorsCommand = new DelegateCommand(OperationCopyErrors);

            SearchOrderIdCommand = new DelegateCommand(SearchOrderId);
            ConfigureColumnsCommand = new DelegateCommand(Items.ConfigureColumns);
        }

        /// <summary>
        /// Only the first selected row is shown. Its text is the Errors value saved by the last
        /// Update run, with one "product : error" entry per line.
        /// </summary>
        private void OperationShowErrors()
        {
            var item = Items.Selected.FirstOrDefault();
            if (item == null)
            {
                return;
            }
            UIService.ShowInformation(item.Errors, "Erreurs");
        }

        private void OperationCopyErrors()
        {
            var item = Items.Selected.FirstOrDefault();
            if (item == null)
            {
                return;
            }
            // Clipboard.SetText rejects null or empty text with an ArgumentNullException, so an
            // empty error text is skipped instead.
            if (string.IsNullOrEmpty(item.Errors))
            {
                return;
            }
            System.Windows.Forms.Clipboard.SetText(item.Errors);
        }

        /// <summary>
        /// Runs Update for each selected row in turn. Each row opens its own project through
        /// MoDrawMain before its quote fields are recomputed.
        /// </summary>
        private void OperationUpdate() 
        {
            foreach (var item in Items.Selected)
            {
                Update(item);
            }
        }

        /// <summary>
        /// Same per-row loop as OperationUpdate, but it pushes project data to the opportunity
        /// instead of refreshing quote fields. The command is built with
        /// MoClientAccess.IsDeveloper.
        /// </summary>
        private void OperationUpdateMoNet()
        {
            foreach (var item in Items.Selected)
            {
                UpdateMoNet(item);
            }
        }

        /// <summary>
        /// Asks for an order number and lists the opportunities of the matching orders, with the
        /// order and close-date columns shown. Unlike LoadData, no status predicate is applied, and
        /// rows keep the Index numbering assigned in GetItems.
        /// </summary>
        private void SearchOrderId()
        {
            var viewModel = new SelectTextViewModel
            {
                Title = "Search",
                Message = "Entrez le # de commande TortatiaERP",
                Text = "",
            };
            viewModel.AcceptAction = () =>
            {
                Progress.Run(() =>
                {
                    // Each @ in the typed text becomes %, so the input "12@" is sent to
                    // SearchOrderIdLike as "12%".
                    var safeSearchText = viewModel.Text.Replace("@", "%");
                    var items = GetItemsFromOrderIdPattern(safeSearchText);
                    UIService.InvokeMainAsync(() =>
                    {
                        SetShowOrderId(true);
                        SetShowCloseDate(true);
                        SetItems(items);
                    });
                });
            };
            UIService.OpenWindow(viewModel);
        }

        /// <summary>
        /// Fetches at most 100 orders matching the pattern and drops those without an ID number. It
        /// then loads the opportunities those ID numbers point to, and writes into each row the
        /// order numbers (Commande) referencing it, joined by newlines. For example, orders A and B
        /// for one opportunity give "A\nB".
        /// </summary>
        private List<Item> GetItemsFromOrderIdPattern(string searchText)
        {
            var orders = MoClientProxy.Instance.SearchOrderIdLike(searchText, 100);
            var safeIds = orders.Select(x => x.SalesForce_IDNumber).Where(x => !string.IsNullOrEmpty(x)).Distinct();
            var items = GetAllItems(MoClientProxy.Instance.GetOpportunitiesFromIdNumbers(safeIds.ToArray()));
            foreach (var item in items)
            {
                var ids = orders.Where(x => x.SalesForce_IDNumber == item.OpportunityId).Select(x => x.Commande);
                item.OrderId = string.Join("\n", ids);
            }
            return items;
        }

        /// <summary>
        /// Assigning the property alone would not refresh bindings; this helper and
        /// SetShowCloseDate add the change notification.
        /// </summary>
        private void SetShowOrderId(bool value)
        {
            ShowOrderId = value;
            NotifyProperties(nameof(ShowOrderId));
        }

        private void SetShowCloseDate(bool value)
        {
            ShowCloseDate = value;
            NotifyProperties(nameof(ShowCloseDate));
        }

        /// <summary>
        /// Rows lacking Dealer or Project have no project to open and are skipped. Otherwise the
        /// project is opened into MoDrawMain with a third argument of false, and a quote is created
        /// and material refreshed as in Update. UpdateOpportunityPSD and
        /// UpdateOpportunityProductType then push project data to the opportunity, and the
        /// milestone is re-posted from the row's current status.
        /// </summary>
        private static void UpdateMoNet(Item item)
        {
            if (string.IsNullOrEmpty(item.Dealer) || string.IsNullOrEmpty(item.Project))
            {
                return;
            }
            MoDrawMain.Instance.OpenOther(item.Dealer, item.Project, false);
            var project = MoDrawMain.Instance.Project;
            var quote = project.CreateQuote();
            project.BOM.UpdateMaterialFromServer();
            var productType = project.GetProductType();
            project.UpdateOpportunityPSD();
            project.UpdateOpportunityProductType(productType);
            UpdateOpportunityMilestone(item);
        }

        /// <summary>
        /// The anonymous object's property name is the opportunity field being set, so renaming it
        /// changes which field is posted. It is posted against item.Id, the opportunity record id,
        /// not OpportunityId; a status without a milestone posts an empty string.
        /// </summary>
        private static void UpdateOpportunityMilestone(Item item)
        {
            dynamic data = new { Preliminary_Booking_Milestone__c = GetMilestone(item) };
            MoNetHelper.Instance.PostOpportunityAsMoNetApi(item.Id, data);
        }

        /// <summary>
        /// Maps a status to milestone text only for the preliminary booking stage; any other stage,
        /// and any unlisted status, yields an empty string. For example, StatusReserved gives
        /// "Reserved" on a preliminary booking row but "" on any other stage. Item.Milestone reads
        /// this, so the cases must stay in step with the status constants.
        /// </summary>
        private static string GetMilestone(Item item)
        {
            if (item.Stage == StagePreliminaryBooking)
            {
                switch (item.Status)
                {
                    case StatusEmpty: return "";
                    case StatusNew: return "New";
                    case StatusTechnic: return "Technical Department Review";
                    case StatusTechnicWaiting: return "Technical Department Review (waiting for informations)";
                    case StatusTechnicToValidate: return "Technical Department Review (waiting for validation)";
                    case StatusMode: return "Operational Preparation";
                    case StatusToReserve: return "Production planning";
                    case StatusToReserveWaiting:return "Production planning (waiting for informations)";
                    case StatusPlannable: return "Ready to plan (waiting for sales)";
                    case StatusReserved: return "Reserved";
                    case StatusExpired: return "Expired";
                    default: return "";
                }
            }
            return "";
        }

        /// <summary>
        /// Reopens the row's project without the save prompt that OperationOpenProject gives,
        /// creates a quote, refreshes material from the server and has MoClientProxy explode it.
        /// Each exploded line flagged HasError becomes "product : error". The six writes at the end
        /// each call the server separately, so one refused write does not stop the others.
        /// </summary>
        private static void Update(Item item)
        {
            if (string.IsNullOrEmpty(item.Dealer) || string.IsNullOrEmpty(item.Project))
            {
                return;
            }
            MoDrawMain.Instance.OpenOther(item.Dealer, item.Project, false);
            var project = MoDrawMain.Instance.Project;
            var quote = project.CreateQuote();
            project.BOM.UpdateMaterialFromServer();
            var explodedQuote = MoClientProxy.Instance.Explode(quote);
            var productType = project.GetProductType();
            var errors = explodedQuote.Lines.Where(x => x.HasError).Select(x => x.Product + " : " + x.Error);
            // Duplicates are removed from the text only, not from the count: two identical error
            // lines give an ErrorsCount of 2 but a single line in Errors.
            var errorsText = string.Join("\n", errors.Distinct());

            UpdateModifiedBOM(item, project.BOM.Modified);
            UpdateProducts(item, project.GetProducts());
            UpdateProductLines(item, project.GetProductLines());
            // Stored as "Type n". Item.ProductType later reads a digit back out of this text
            // through GetProductType(string).
            UpdateProductType(item, $"Type {productType}");
            UpdateErrorsCount(item, errors.Count());
            UpdateErrors(item, errorsText);
        }

        /// <summary>
        /// Loads every preliminary-booking row whatever its status.
        /// </summary>
        public void LoadAll()
        {
            ListStatus(AllStatus);
        }

        /// <summary>
        /// Reloads the preliminary-booking opportunities from the server on every call and keeps
        /// the rows whose Status exactly equals one of the given values.
        /// </summary>
        private void ListStatus(params string[] status)
        {
            LoadData(GetAllItemsFromPreliminaryBooking, item => status.Contains(item.Status));
        }

        private List<Item> GetAllItemsFromPreliminaryBooking()
        {
            return GetAllItemsFromStageName(StagePreliminaryBooking);
        }

        /// <summary>
        /// The predicate accepts every row because GetAllRecentPOWithoutOrders has already removed
        /// the rows that have orders; the order and close-date columns are shown.
        /// </summary>
        private void ListRecentPOWithoutOrders()
        {
            LoadData(GetAllRecentPOWithoutOrders, item => true, true, true);
        }

        /// <summary>
        /// Queries the orders for all distinct, non-empty opportunity ID numbers in one call and
        /// groups them by ID number. Each row's OrderId becomes its order numbers joined by
        /// newlines; a row without orders gets an empty string, because a lookup returns an empty
        /// group for a missing key.
        /// </summary>
        private static void UpdateOrderIds(List<Item> items)
        {
            var ids = items.Select(x => x.OpportunityId).Where(x => !string.IsNullOrEmpty(x)).Distinct().ToList();
            var orders = MoClientProxy.Instance.SearchOrderFromOpportunityIds(ids.ToArray()).ToLookup(x => x.SalesForce_IDNumber);
            foreach (var item in items)
            {
                var orderIds = orders[item.OpportunityId].Select(x => x.Commande);
                item.OrderId = string.Join("\n", orderIds);
            }
        }

        /// <summary>
        /// Keeps only the rows whose OrderId is still empty after UpdateOrderIds, which are the
        /// opportunities with no matching order.
        /// </summary>
        private List<Item> GetAllRecentPOWithoutOrders()
        {
            var items = GetAllItems(MoClientProxy.Instance.GetOpportunitiesRecentPO());
            UpdateOrderIds(items);
            return items.Where(x => string.IsNullOrEmpty(x.OrderId)).ToList();
        }

        /// <summary>
        /// Applies the status through UpdateStatus, which may skip individual rows (no quote, or a
        /// locked status without the planner role) without telling the user.
        /// </summary>
        private void AssignStatus(string value)
        {
            foreach (var item in Items.Selected)
            {
                UpdateStatus(item, value);
            }
        }

        /// <summary>
        /// Confirmation is asked once for the whole selection. The connected user's full name and
        /// Clock.Now are stored with each quote.
        /// </summary>
        private void AssignTechPostValidate()
        {
            if (UIService.ShowWarning("Êtes-vous sûr de vouloir valider ces soumissions ?", "Questions", UIServiceButtons.YesNo) != UIServiceResult.Yes)
            {
                return;
            }
            foreach (var item in Items.Selected)
            {
                UpdateTechPostValidate(item);
            }
        }

        private static void UpdateTechPostValidate(Item item)
        {
            UpdateQuoteTechPost(item, true, MoClientProxy.Instance.ConnectedUser.Fullname, Clock.Now);
        }

        /// <summary>
        /// Clearing sends false, an empty name and a null date, so TechPostValid then reads as
        /// empty.
        /// </summary>
        private void AssignTechPostUnvalidate()
        {
            if (UIService.ShowWarning("Êtes-vous sûr de vouloir invalider ces soumissions ?", "Questions", UIServiceButtons.YesNo) != UIServiceResult.Yes)
            {
                return;
            }
            foreach (var item in Items.Selected)
            {
                UpdateTechPostInvalidate(item);
            }
        }

        private static void UpdateTechPostInvalidate(Item item)
        {
            UpdateQuoteTechPost(item, false, string.Empty, null);
        }

        /// <summary>
        /// Returns true only when the row has a quote and the server accepted the change. The three
        /// local fields change together only then, and TechPostValid is notified too because it is
        /// derived from them.
        /// </summary>
        private static bool UpdateQuoteTechPost(Item item, bool valid, string byTech, DateTime? dateTime)
        {
            if (string.IsNullOrEmpty(item.QuoteName))
            {
                return false;
            }
            if (MoClientProxy.Instance.UpdateQuoteTechPostValid(item.QuoteName, valid, byTech, dateTime))
            {
                item.TechPostValidChecked = valid;
                item.TechPostValidBy = byTech;
                item.TechPostValidDate = dateTime;
                item.NotifyProperties(nameof(Item.TechPostValidChecked), nameof(Item.TechPostValidBy), nameof(Item.TechPostValidDate), nameof(Item.TechPostValid));
                return true;
            }
            return false;
        }

        /// <summary>
        /// One dialog serves the whole selection. Items.Selected is read when the dialog's accept
        /// action runs, so the rows updated are those selected at that moment, not when the dialog
        /// opened.
        /// </summary>
        private void AssignTechUser()
        {
            var viewModel = new SelectTextViewModel
            {
                Title = "Technicien",
                Message = "Saisissez le nom d'un technicien",
                Text = "",
            };
            viewModel.AcceptAction = () =>
            {
                foreach (var item in Items.Selected)
                {
                    UpdateTechUser(item, viewModel.Text);
                }

            };
            UIService.OpenWindow(viewModel);
        }

        /// <summary>
        /// Like AssignTechUser, one dialog is used and the selection is read on accept. The value
        /// starts at 0 and is written unchanged to every selected row that has a quote.
        /// </summary>
        private void AssignTechHours()
        {
            var viewModel = new SelectDoubleViewModel
            {
                Title = "Heures",
                Message = "Saisissez le nombre d'heures",
                Value = 0,
            };
            viewModel.AcceptAction = () =>
            {
                foreach (var item in Items.Selected)
                {
                    UpdateTechHours(item, viewModel.Value);
                }

            };
            UIService.OpenWindow(viewModel);
        }

        /// <summary>
        /// Clears the sent-to-order-entry flag on each selected row that has a quote; AssignSend
        /// below sets it.
        /// </summary>
        private void AssignUnSend()
        {
            foreach (var item in Items.Selected)
            {
                UpdateSentOrderEntry(item, false);
            }
        }

        private void AssignSend()
        {
            foreach (var item in Items.Selected)
            {
                UpdateSentOrderEntry(item, true);
            }
        }

        /// <summary>
        /// Opens one dialog per selected row, prefilled with that row's note. Each accept action
        /// captures its own row, so each note is saved for the row it was opened for.
        /// </summary>
        private void AssignNoteOrderEntry()
        {
            foreach (var item in Items.Selected)
            {
                var viewModel = new SelectTextViewModel
                {
                    Title = "Note E/C",
                    Message = "Saisissez la note d'entrée de commande",
                    Text = item.OrderEntryNote,
                };
                viewModel.AcceptAction = () =>
                {

                    UpdateNoteOrderEntry(item, viewModel.Text);
                };
                UIService.OpenWindow(viewModel);
            }
        }

        /// <summary>
        /// Same one-dialog-per-row scheme as AssignNoteOrderEntry, applied to the CSR note.
        /// </summary>
        private void AssignNoteCSR()
        {
            foreach (var item in Items.Selected)
            {
                var viewModel = new SelectTextViewModel
                {
                    Title = "Note du CSR",
                    Message = "Saisissez la note du CSR",
                    Text = item.NoteCSR,
                };
                viewModel.AcceptAction = () =>
                {

                    UpdateNoteCSR(item, viewModel.Text);
                };
                UIService.OpenWindow(viewModel);
            }
        }

        /// <summary>
        /// The action runs inside Progress.Run, and grid state changes only inside the
        /// InvokeMainAsync callback. Rows failing the predicate are dropped and the rest renumbered
        /// from 1, so Index is the position in the filtered list. For example, loaded statuses New,
        /// Reserved, New under a New filter give Index 1 and 2.
        /// </summary>
        private void LoadData(Func<List<Item>> action, Func<Item, bool> predicate, bool showOrderId = false, bool showCloseDate = false)
        {
            Progress.Run(() =>
            {
                var items = action();
                UIService.InvokeMainAsync(() =>
                {
                    SetShowOrderId(showOrderId);
                    SetShowCloseDate(showCloseDate);
                    var index = 0;
                    var filteredItems = new List<Item>();
                    foreach (var item in items)
                    {
                        if (!predicate(item))
                        {
                            continue;
                        }
                        ++index;
                        item.Index = index;
                        filteredItems.Add(item);
                    }
                    SetItems(filteredItems);
                });
            });
        }

        /// <summary>
        /// Replaces the unfiltered list and rebuilds Items at once, so the current SearchText also
        /// applies to freshly loaded rows.
        /// </summary>
        private void SetItems(List<Item> items)
        {
            AllItems = items;
            ApplyFilter();
        }

        /// <summary>
        /// Re-filters only when SearchText yields at least one term, since the column set affects
        /// ApplyFilter only through term matching.
        /// </summary>
        private void VisibleColumnsChanged()
        {
            if (TextFilter.GetTerms(SearchText).Length > 0)
            {
                ApplyFilter();
            }
        }

        /// <summary>
        /// Checks each row's searchable column texts against all SearchText terms with
        /// TextFilter.MatchesAll. It then clears and refills Items in AllItems order and notifies
        /// both totals.
        /// </summary>
        private void ApplyFilter()
        {
            var terms = TextFilter.GetTerms(SearchText);
            var columns = GetSearchableColumns();
            Items.Clear();
            foreach (var item in AllItems.Where(x => TextFilter.MatchesAll(columns.Select(column => column(x)), terms)))
            {
                Items.Add(item);
            }
            NotifyProperties(nameof(TotalList), nameof(TotalCount));
        }

        /// <summary>
        /// A null VisibleColumns means every column in SearchableColumns is searched.
        /// </summary>
        private List<Func<Item, string>> GetSearchableColumns()
        {
            var visible = Items.VisibleColumns;
            return SearchableColumns.Where(x => visible == null || visible.Contains(x.Key)).Select(x => x.Value).ToList();
        }

        /// <summary>
        /// Builds rows for one stage name, including the expiry pass in GetAllItems.
        /// </summary>
        public List<Item> GetAllItemsFromStageName(string stageName)
        {
            return GetAllItems(MoClientProxy.Instance.GetOpportunities(stageName));
        }

        /// <summary>
        /// Fetches the stored quotes for all the opportunities in one call, builds the rows, then
        /// runs UpdateExpiredItems. Loading can therefore write the Expired status to the server.
        /// </summary>
        private List<Item> GetAllItems(IEnumerable<SalesforceOpportunity> opportunities)
        {
            var modrawQuotes = GetMoDrawQuotes(opportunities);
            var items = GetItems(opportunities, modrawQuotes).ToList();
            UpdateExpiredItems(items);
            return items;
        }

        /// <summary>
        /// Lazy iterator: nothing runs until it is enumerated, and null opportunities yield no
        /// rows. Without a matching quote, a row keeps StatusEmpty, null quote fields and an
        /// ErrorsCount of 0. A matched quote with no error count gives -1 instead.
        /// </summary>
        private static IEnumerable<Item> GetItems(IEnumerable<SalesforceOpportunity> opportunities, List<MySqlQuote> modrawQuotes)
        {
            int index = 0;
            if (opportunities == null)
            {
                yield break;
            }
            foreach (var opportunity in opportunities)
            {
                // Linear search per opportunity; the first quote with the same id wins.
                var quote = modrawQuotes.FirstOrDefault(x => x.QuoteId == opportunity.SyncedQuoteId);
                var startDate = GetStartDate(opportunity);
                var item = new Item
                {
                    Index = ++index,
                    Id = opportunity.Id,
                    OpportunityId = opportunity.ID_Number__c,
                    CloseDate = opportunity.CloseDate,
                    QuoteId = opportunity.SyncedQuoteId,
                    Description = opportunity.Name,
                    Stage = opportunity.StageName,
                    Status = StatusEmpty,
                    StartDate = startDate,
                    OpportunityProductType = opportunity.Product_Type__c,
                    RequestedDeliveryDate = opportunity.Expected_Delivery_Date__c,
                    RevisedRequestedDeliveryDate = opportunity.Revised_Requested_Delivery_Date_RRDD__c,
                    PlannedShipDate = opportunity.Planned_Ship_Date_PSD__c,
                    PlannedShipDateExpiry = opportunity.Planned_Ship_Date_Expiry__c,
                    OpportunityPriority = opportunity.Preliminary_Booking_Priority__c,
                    OpportunityMilestone = opportunity.Preliminary_Booking_Milestone__c,
                    TortatiaCSR = opportunity.Tortatia_ISM__r?.Name,
                    TortatiaRSM = opportunity.Tortatia_RSM__r?.Name,
                    CustomerName = opportunity.Account?.Name,
                    Country = opportunity.Country__c,
                };
                if (quote != null)
                {
                    item.QuoteName = quote.QuoteName;
                    item.Dealer = quote.Dealer;
                    item.Status = quote.Status ?? StatusEmpty;
                    item.Technician = quote.Technician;
                    item.Hours = quote.Hours;
                    item.Project = quote.Project;
                    item.LastDate = quote.LastDate;
                    item.ListPrice = quote.ListPrice;
                    item.Weight = quote?.Weight ?? 0;
                    item.ModifiedBOM = quote?.ModifiedBOM;
                    item.Products = quote?.Products;
                    item.ProductLines = quote?.ProductLines;
                    item.SentToOrderEntry = quote?.SentToOrderEntry ?? false;
                    item.OrderEntryNote = quote?.OrderEntryNote;
                    item.NoteCSR = quote?.NoteCSR;
                    item.QuoteProductType = quote?.ProductType;
                    item.Reason = quote?.Reason;
                    item.ErrorsCount = quote?.ErrorsCount ?? -1;
                    item.Errors = quote?.Errors;
                    item.TechPostValidChecked = quote?.TechPostValidChecked ?? false;
                    item.TechPostValidBy = quote?.TechPostValidBy;
                    item.TechPostValidDate = quote?.TechPostValidDate;
                }
                yield return item;
            }
        }

        /// <summary>
        /// The start date is the latest time the StageName history changed to the current stage;
        /// without histories or matching entries it falls back to LastModifiedDate.
        /// LastModifiedDate.Value is read on both paths, since DefaultIfEmpty takes its argument
        /// eagerly, so every opportunity must have it set.
        /// </summary>
        private static DateTime GetStartDate(SalesforceOpportunity opportunity)
        {
            if (opportunity.Histories == null)
            {
                return opportunity.LastModifiedDate.Value;
            }
            return opportunity.Histories.Records.Where(x => x.Field == "StageName" && x.NewValue == opportunity.StageName).Select(x => x.CreatedDate).DefaultIfEmpty(opportunity.LastModifiedDate.Value).Max();
        }

        /// <summary>
        /// Returns an empty list without a server call when there are no opportunities. Otherwise
        /// it requests quotes for the distinct, non-empty synced quote ids.
        /// </summary>
        private static List<MySqlQuote> GetMoDrawQuotes(IEnumerable<SalesforceOpportunity> items)
        {
            if (items == null)
            {
                return new List<MySqlQuote>();
            }
            if (!items.Any())
            {
                return new List<MySqlQuote>();
            }
            var ids = items.Select(x => x.SyncedQuoteId).Distinct().Where(x => !string.IsNullOrEmpty(x));
            return MoClientProxy.Instance.GetMoDrawQuotes(ids.ToArray()).ToList();
        }

        /// <summary>
        /// Like each Update helper below: rows without a QuoteName are skipped, and the row changes
        /// and notifies only when MoClientProxy reports success, so the grid does not show a value
        /// the server refused.
        /// </summary>
        private static void UpdateTechUser(Item item, string technician)
        {
            if (string.IsNullOrEmpty(item.QuoteName))
            {
                return;
            }
            if (MoClientProxy.Instance.UpdateQuoteTechUser(item.QuoteName, technician))
            {
                item.Technician = technician;
                item.NotifyProperties(nameof(item.Technician));
            }
        }

        private static void UpdateNoteOrderEntry(Item item, string note)
        {
            if (string.IsNullOrEmpty(item.QuoteName))
            {
                return;
            }
            if (MoClientProxy.Instance.UpdateQuoteNoteOrderEntry(item.QuoteName, note))
            {
                item.OrderEntryNote = note;
                item.NotifyProperties(nameof(item.OrderEntryNote));
            }
        }

        private static void UpdateNoteCSR(Item item, string note)
        {
            if (string.IsNullOrEmpty(item.QuoteName))
            {
                return;
            }
            if (MoClientProxy.Instance.UpdateQuoteNoteCSR(item.QuoteName, note))
            {
                item.NoteCSR = note;
                item.NotifyProperties(nameof(item.NoteCSR));
            }
        }

        private static void UpdateSentOrderEntry(Item item, bool value)
        {
            if (string.IsNullOrEmpty(item.QuoteName))
            {
                return;
            }
            if (MoClientProxy.Instance.UpdateQuoteSentOrderEntry(item.QuoteName, value))
            {
                item.SentToOrderEntry = value;
                item.NotifyProperties(nameof(item.SentToOrderEntry));
            }
        }

        private static void UpdateTechHours(Item item, double hours)
        {
            if (string.IsNullOrEmpty(item.QuoteName))
            {
                return;
            }
            if (MoClientProxy.Instance.UpdateQuoteTechHours(item.QuoteName, hours))
            {
                item.Hours = hours;
                item.NotifyProperties(nameof(item.Hours));
            }
        }

        /// <summary>
        /// Once a row is in a planning status (ToReserve through Expired), only a planner may
        /// change it, and other users' changes on that row are skipped. For example, a technician
        /// setting New on a Reserved row does nothing, while the same change on a Technic row
        /// succeeds.
        /// </summary>
        private static void UpdateStatus(Item item, string status)
        {
            var lockedStatus = new[] { StatusToReserve, StatusToReserveWaiting, StatusPlannable, StatusReserved, StatusExpired };
            if (string.IsNullOrEmpty(item.QuoteName))
            {
                return;
            }
            if (!MoClientAccess.HasRolePlanner() && lockedStatus.Contains(item.Status))
            {
                return;
            }
            ForceUpdateStatus(item, status);
        }

        /// <summary>
        /// Skips the role check. The milestone is recomputed and posted only after the quote status
        /// change succeeds, and Milestone is notified because it derives from Status.
        /// </summary>
        private static void ForceUpdateStatus(Item item, string status)
        {
            if (string.IsNullOrEmpty(item.QuoteName))
            {
                return;
            }
            if (MoClientProxy.Instance.UpdateQuoteStatus(item.QuoteName, status))
            {
                item.Status = status;
                item.NotifyProperties(nameof(item.Status), nameof(item.Milestone));
                UpdateOpportunityMilestone(item);
            }
        }

        private static void UpdateErrors(Item item, string errors)
        {
            if (string.IsNullOrEmpty(item.QuoteName))
            {
                return;
            }
            if (MoClientProxy.Instance.UpdateQuoteErrors(item.QuoteName, errors))
            {
                item.Errors = errors;
                item.NotifyProperties(nameof(item.Errors));
            }
        }

        private static void UpdateErrorsCount(Item item, int errorsCount)
        {
            if (string.IsNullOrEmpty(item.QuoteName))
            {
                return;
            }
            if (MoClientProxy.Instance.UpdateQuoteErrorCount(item.QuoteName, errorsCount))
            {
                item.ErrorsCount = errorsCount;
                item.NotifyProperties(nameof(item.ErrorsCount));
            }
        }

        /// <summary>
        /// Both QuoteProductType and the derived ProductType are notified.
        /// </summary>
        private static void UpdateProductType(Item item, string productType)
        {
            if (string.IsNullOrEmpty(item.QuoteName))
            {
                return;
            }
            if (MoClientProxy.Instance.UpdateQuoteProductType(item.QuoteName, productType))
            {
                item.QuoteProductType = productType;
                item.NotifyProperties(nameof(item.QuoteProductType), nameof(item.ProductType));
            }
        }

        /// <summary>
        /// A null value is passed to the server as it stands and stored on the row if accepted.
        /// </summary>
        private static void UpdateModifiedBOM(Item item, bool? modifiedBOM)
        {
            if (string.IsNullOrEmpty(item.QuoteName))
            {
                return;
            }
            if (MoClientProxy.Instance.UpdateQuoteModifiedBOM(item.QuoteName, modifiedBOM))
            {
                item.ModifiedBOM = modifiedBOM;
                item.NotifyProperties(nameof(item.ModifiedBOM));
            }
        }

        private static void UpdateProducts(Item item, string products)
        {
            if (string.IsNullOrEmpty(item.QuoteName))
            {
                return;
            }
            if (MoClientProxy.Instance.UpdateQuoteProductList(item.QuoteName, products))
            {
                item.Products = products;
                item.NotifyProperties(nameof(item.Products));
            }
        }

        private static void UpdateProductLines(Item item, string productLines)
        {
            if (string.IsNullOrEmpty(item.QuoteName))
            {
                return;
            }
            if (MoClientProxy.Instance.UpdateQuoteProductLineList(item.QuoteName, productLines))
            {
                item.ProductLines = productLines;
                item.NotifyProperties(nameof(item.ProductLines));
            }
        }

        /// <summary>
        /// Needs a selected row with both Dealer and Project. The user is offered to save the
        /// current project before MoDrawMain opens the row's project.
        /// </summary>
        private void OperationOpenProject()
        {
            var item = Items.Selected.FirstOrDefault();
            if (item == null)
            {
                UIService.ShowError("Aucune soumission sélectionée", "Erreur");
                return;
            }
            if (string.IsNullOrEmpty(item.Dealer) || string.IsNullOrEmpty(item.Project))
            {
                UIService.ShowError("Cette opportunité ne contient aucune soumission", "Erreur");
                return;
            }
            FileSaveCommand.AskToSaveCurrentProject();
            MoDrawMain.Instance.OpenOther(item.Dealer, item.Project);
        }

        /// <summary>
        /// Only a selection is required; the folder is looked up by the row's OpportunityId.
        /// </summary>
        private void OperationOpenFolder()
        {
            var item = Items.Selected.FirstOrDefault();
            if (item == null)
            {
                UIService.ShowError("Aucune soumission sélectionée", "Erreur");
                return;
            }
            QuoteProcess.OpenFolder(item.OpportunityId);
        }

        /// <summary>
        /// Returns the number of work days between two dates (Monday-Friday), counting the start day and excluding the end day.
        /// </summary>
        private static double GetWorkDaysBetween(DateTime start, DateTime end)
        {
            var workDays = new[]
            {
                DayOfWeek.Monday,
                DayOfWeek.Tuesday,
                DayOfWeek.Wednesday,
                DayOfWeek.Thursday,
                DayOfWeek.Friday,
            };
            int result = 0;
            // Time parts are dropped before counting, and holidays are not considered. For
            // example, Friday to the following Tuesday counts Friday and Monday, giving 2; a start
            // on or after the end gives 0.
            for (var date = start.Date; date < end.Date; date = date.AddDays(1.0))
            {
                if (workDays.Contains(date.DayOfWeek))
                {
                    result++;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the first of 1, 2, 3 or 4 found in the text, tested in that order, and 0 for
        /// empty text or no match. For example, "Type 3" gives 3, and "12" gives 1 because "1" is
        /// tested first.
        /// </summary>
        private static int GetProductType(string productType)
        {
            if (string.IsNullOrEmpty(productType))
            {
                return 0;
            }
            if (productType.Contains("1"))
            {
                return 1;
            }
            if (productType.Contains("2"))
            {
                return 2;
            }
            if (productType.Contains("3"))
            {
                return 3;
            }
            if (productType.Contains("4"))
            {
                return 4;
            }
            return 0;
        }

        /// <summary>
        /// A quote type of 1 or 2 wins outright; otherwise the higher of the two is used, and 0 for
        /// both shows "???". For example, quote 2 with opportunity 4 gives "Type 2", quote 3 with 4
        /// gives "Type 4", and quote 0 with 3 gives "Type 3".
        /// </summary>
        private static string GetProductType(int monetProductType, int quoteProductType)
        {
            if (1 <= quoteProductType && quoteProductType <= 2)
            {
                return $"Type {quoteProductType}";
            }
            var selectedProductType = Math.Max(quoteProductType, monetProductType);
            if (selectedProductType == 0)
            {
                return "???";
            }
            return $"Type {selectedProductType}";
        }

        /// <summary>
        /// First, Reserved rows past their expiry are switched to Expired on the server, along with
        /// their milestone, if they have a quote. Then rows outside the preliminary booking stage
        /// have their status blanked in memory only; their quotes keep the stored status.
        /// </summary>
        private void UpdateExpiredItems(IEnumerable<Item> items)
        {
            foreach (var item in items.Where(HasExpired))
            {
                ForceUpdateStatus(item, StatusExpired);
            }
            foreach (var item in items.Where(x => x.Stage != ReportQuoteViewModel.StagePreliminaryBooking))
            {
                item.Status = StatusEmpty;
            }
        }

        /// <summary>
        /// Compares dates only. An expiry dated today is not expired yet; from the next day on it
        /// is.
        /// </summary>
        private bool HasExpired(Item item)
        {
            if (item.Status != StatusReserved)
            {
                return false;
            }
            if (!item.PlannedShipDateExpiry.HasValue)
            {
                return false;
            }
            var now = Clock.Now.Date;
            var expiredDate = item.PlannedShipDateExpiry.Value.Date;
            return now > expiredDate;
        }

        /// <summary>
        /// One grid row: opportunity fields copied in GetItems, quote fields when a quote exists,
        /// and derived read-only properties (Age, ProductType, Milestone, TechPostValid) computed
        /// on each read. Code that changes a source field must also notify the derived property, as
        /// the Update helpers do.
        /// </summary>
        public class Item : NotifyObject
        {
            public int Index { get; set; }
            public string OrderId { get; set; }
            public string Id { get; set; }
            public string OpportunityId { get; set; }
            public string Description { get; set; }
            public string Stage { get; set; }
            public DateTime? CloseDate { get; set; }
            public DateTime? StartDate { get; set; }
            /// <summary>
            /// Work days from StartDate up to today, or -1 without a start date. For example, a
            /// start on Monday read on Wednesday gives 2.
            /// </summary>
            public double Age => StartDate == null ? -1 : GetWorkDaysBetween(StartDate.Value, Clock.Now.Date);
            public DateTime? RequestedDeliveryDate { get; set; }
            public DateTime? RevisedRequestedDeliveryDate { get; set; }
            public DateTime? PlannedShipDate { get; set; }
            public DateTime? PlannedShipDateExpiry { get; set; }
            public string QuoteId { get; set; }
            public string Dealer { get; set; }
            public string Project { get; set; }
            public string QuoteName { get; set; }
            public string OpportunityProductType { get; set; }
            public string OpportunityPriority { get; set; }
            public string QuoteProductType { get; set; }
            /// <summary>
            /// Each text is first reduced to a type number, then combined by GetProductType(int,
            /// int), with the opportunity value as the first argument.
            /// </summary>
            public string ProductType => GetProductType(GetProductType(OpportunityProductType), GetProductType(QuoteProductType));
            public string Status { get; set; }
            public string OpportunityMilestone { get; set; }
            public string Milestone => GetMilestone(this);
            public string Technician { get; set; }
            public double Hours { get; set; }
            public DateTime? LastDate { get; set; }
            public double ListPrice { get; set; }
            public double Weight { get; set; }
            public string Reason { get; set; }
            public int ErrorsCount { get; set; }
            public string Errors { get; set; }
            public bool? ModifiedBOM { get; set; }
            public string Products { get; set; }
            public string ProductLines { get; set; }
            public bool SentToOrderEntry { get; set; }
            public string OrderEntryNote { get; set; }
            public string NoteCSR { get; set; }
            public string TortatiaCSR { get; set; }
            public string TortatiaRSM { get; set; }
            public string CustomerName { get; set; }
            public string Country { get; set; }
            public bool TechPostValidChecked{ get;set; }
            public string TechPostValidBy { get;set; }
            public DateTime? TechPostValidDate { get;set; }
            /// <summary>
            /// Empty when not validated. Otherwise it shows the name, " @ " and the date as
            /// yyyy-MM-dd; a null date leaves that part empty.
            /// </summary>
            public string TechPostValid => !TechPostValidChecked ? string.Empty : $"{TechPostValidBy} @ {TechPostValidDate:yyyy-MM-dd}";
        }
    }
}
