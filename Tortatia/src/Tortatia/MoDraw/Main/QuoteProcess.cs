/*
 * Defines the quote workflow's roles, pipeline statuses and editing rights, and decides from them
 * what a user may do with a project and which roles a user may pick. Permissions are a list of
 * Access rules, each granting a set of rights to a set of roles while a project sits in one of a
 * set of statuses; a request is allowed when any rule matches all three and its project predicate
 * passes. A project's status comes from matching its stage name against the status descriptions,
 * and the statuses are split by a "red line" into an early group and a late group that drive most
 * rules. The same tables feed a Markdown export that prints a role-by-right-by-status check grid.
 * A helper also opens, or first creates from a template, an opportunity's folder on a network
 * share.
 */
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    public class QuoteProcess
    {
        #region Roles

        /// <summary>
        /// Admin has no entry in AllRoles, so GetRoleDetail(RoleEnum.Admin) returns null, and Admin
        /// never appears in GetAvailable results or in the export.
        /// </summary>
        public enum RoleEnum
        {
            Admin,
            Amd,
            Isc,
            Technic,
            Developper,
            ViewerOnly
        }

        /// <summary>
        /// Immutable pairing of a role with its display label and colours; every instance lives in
        /// AllRoles.
        /// </summary>
        public class RoleDetail
        {
            public RoleDetail(RoleEnum role, string description, Color foreColor, Color backColor)
            {
                Role = role;
                Description = description;
                ForeColor = foreColor;
                BackColor = backColor;
            }

            public RoleEnum Role { get; }
            public string Description { get; }
            public Color ForeColor { get; }
            public Color BackColor { get; }
        }

        /// <summary>
        /// List order sets the order in which GetAvailable yields roles and ExportRoles prints
        /// them.
        /// </summary>
        private static List<RoleDetail> AllRoles { get; } = new List<RoleDetail>
        {
            new RoleDetail(RoleEnum.Amd, "AMD", Color.White, Color.DodgerBlue),
            new RoleDetail(RoleEnum.Isc, "ISC", Color.White, Color.PaleVioletRed),
            new RoleDetail(RoleEnum.Technic, "Technic", Color.White, Color.SteelBlue),
            new RoleDetail(RoleEnum.Developper, "Developper", Color.White, Color.SteelBlue),
            new RoleDetail(RoleEnum.ViewerOnly, "Viewer Only", Color.White, Color.Brown)
        };

        /// <summary>
        /// Uses the client's default role to pick which roles are offered, each higher role
        /// including the lower ones; for example, Technic yields Amd, Isc and Technic in list
        /// order. Filtered results are lazy Where queries over the shared static list.
        /// </summary>
        public static IEnumerable<RoleDetail> GetAvailable()
        {
            var role = MoClientProxy.Instance.GetDefaultRole();
            switch (role)
            {
                case RoleEnum.Developper:
                    return AllRoles;

                case RoleEnum.Technic:
                    return AllRoles.Where(x => x.Role == RoleEnum.Amd || x.Role == RoleEnum.Isc || x.Role == RoleEnum.Technic);

                case RoleEnum.Isc:
                    return AllRoles.Where(x => x.Role == RoleEnum.Amd || x.Role == RoleEnum.Isc);

                case RoleEnum.Amd:
                    return AllRoles.Where(x => x.Role == RoleEnum.Amd);

                case RoleEnum.ViewerOnly:
                    return AllRoles.Where(x => x.Role == RoleEnum.ViewerOnly);

                // Admin and any unmatched value fall back to offering Amd only.
                default:
                    return AllRoles.Where(x => x.Role == RoleEnum.Amd);
            }
        }

        /// <summary>
        /// Linear search returning null for a role absent from AllRoles, as with Admin.
        /// </summary>
        public static RoleDetail GetRoleDetail(RoleEnum role)
        {
            return AllRoles.FirstOrDefault(x => x.Role == role);
        }

        #endregion Roles

        #region Status

        /// <summary>
        /// The underlying int values (New = 0 through Cancelled = 10) are what GetStatusDetail(int)
        /// matches against, so reordering members changes how stored numbers map to statuses.
        /// </summary>
        public enum StatusEnum
        {
            New,
            Qualification,
            ValueProposal,
            FormalProposal,
            OvercomeObjections,
            PreliminaryBooking,
            Commitment,
            POSentToAMD,
            POSentToTortatia,
            Lost,
            Cancelled
        }

        /// <summary>
        /// Immutable pairing of a status with its label and colours; the label doubles as the stage
        /// name used to identify a project's status.
        /// </summary>
        public class StatusDetail
        {
            public StatusDetail(StatusEnum status, string description, Color foreColor, Color backColor)
            {
                Status = status;
                Description = description;
                ForeColor = foreColor;
                BackColor = backColor;
            }

            public StatusEnum Status { get; }
            public string Description { get; }
            public Color ForeColor { get; }
            public Color BackColor { get; }
        }


        /// <summary>
        /// Order here differs from the enum (Commitment and POSentToAMD precede
        /// PreliminaryBooking), and this list order, not enum order, sets the export's column order
        /// and the move enumeration. It must stay declared above AllAccess and AvailableMoves,
        /// whose initializers read it during static initialization.
        /// </summary>
        private static List<StatusDetail> AllStatus { get; } = new List<StatusDetail>
        {
            new StatusDetail(StatusEnum.New, "New", Color.White, Color.DarkGray),
            new StatusDetail(StatusEnum.Qualification, "Qualification / Needs Analysis", Color.Black, ColorTranslator.FromHtml("#00C0C7")),
            new StatusDetail(StatusEnum.ValueProposal, "Value Proposal / Budget Quote", Color.Black, ColorTranslator.FromHtml("#E8871A")),
            new StatusDetail(StatusEnum.FormalProposal, "Formal Proposal / Price Quote", Color.White, ColorTranslator.FromHtml("#DA3490")),
            new StatusDetail(StatusEnum.OvercomeObjections, "Overcome Objections / Best Case", Color.White, ColorTranslator.FromHtml("#5144D3")),
            new StatusDetail(StatusEnum.Commitment, "Commitment/Notice of Intent", Color.Black, ColorTranslator.FromHtml("#47E26F")),
            new StatusDetail(StatusEnum.POSentToAMD, "Won / PO Sent to AMD / Pending Orders", Color.White, ColorTranslator.FromHtml("#2780EB")),
            new StatusDetail(StatusEnum.PreliminaryBooking, "Preliminary Booking", Color.Black, ColorTranslator.FromHtml("#9089FA")),
            new StatusDetail(StatusEnum.POSentToTortatia, "PO Sent to Tortatia / Closed", Color.White, ColorTranslator.FromHtml("#6F38B1")),
            new StatusDetail(StatusEnum.Lost, "Lost", Color.Black, ColorTranslator.FromHtml("#DFBF03")),
            new StatusDetail(StatusEnum.Cancelled, "Cancelled", Color.Black, ColorTranslator.FromHtml("#CB6F10"))
        };

        /// <summary>
        /// Exact, case-sensitive match on the description; a null or unlisted stage name returns
        /// null, which callers in this class turn into StatusEnum.New.
        /// </summary>
        public static StatusDetail GetStatusDetail(string stageName)
        {
            return AllStatus.FirstOrDefault(x => x.Description == stageName);
        }

        /// <summary>
        /// Matches by the enum's numeric value, so 5 returns the PreliminaryBooking entry and any
        /// number outside 0–10 returns null.
        /// </summary>
        public static StatusDetail GetStatusDetail(int status)
        {
            return AllStatus.FirstOrDefault(x => (int)x.Status == status);
        }

        #endregion Status

        #region Rights

        /// <summary>
        /// Every member has an entry in AllRights, which BuildAccesses relies on to build the
        /// all-rights set.
        /// </summary>
        public enum RightEnum
        {
            CanEditDocument,
            CanEditBOM,
            CanEditBOMAdvanced,
            CanEditDiscount,
            CanRequestFreightPrice,
            CanEditFreightPrice,
            CanShowPrices,
            CanShowPricesIfPlanned,
            CanPrintQuotes,
            CanPrintQuotesIfPlanned,
            CanEditPlannedShipDate,
            CanSaveDocument,
            CanEditSummaryPrices
        }

        public class RightDetail
        {
            public RightDetail(RightEnum right, string description)
            {
                Right = right;
                Description = description;
            }

            public RightEnum Right { get; }
            public string Description { get; }
        }

        /// <summary>
        /// List order sets the row order of the export grid; it must also stay above AllAccess,
        /// which reads it while initializing.
        /// </summary>
        private static List<RightDetail> AllRights { get; } = new List<RightDetail>
        {
            new RightDetail(RightEnum.CanSaveDocument, "Can Save Document"),
            new RightDetail(RightEnum.CanEditDocument, "Can Edit Document"),
            new RightDetail(RightEnum.CanEditBOM, "Can Edit BOM (Type 1-2)"),
            new RightDetail(RightEnum.CanEditBOMAdvanced, "Can Edit BOM (Type 3-4)"),
            new RightDetail(RightEnum.CanEditDiscount, "Can Edit Discount"),
            new RightDetail(RightEnum.CanRequestFreightPrice, "Can Request Freight Price"),
            new RightDetail(RightEnum.CanEditFreightPrice, "Can Edit Freight Price"),
            new RightDetail(RightEnum.CanEditSummaryPrices, "Can Edit Summary Prices (discount, freight, installation)"),
            new RightDetail(RightEnum.CanShowPrices, "Can Show Prices"),
            new RightDetail(RightEnum.CanShowPricesIfPlanned, "Can Show Prices (if planned)"),
            new RightDetail(RightEnum.CanPrintQuotes, "Can Print Quotes"),
            new RightDetail(RightEnum.CanPrintQuotesIfPlanned, "Can Print Quotes (if planned)"),
            new RightDetail(RightEnum.CanEditPlannedShipDate, "Can Edit Planned Ship Date")
        };

        #endregion Rights

        #region Access

        /// <summary>
        /// One grant rule: every listed role gets every listed right in every listed status,
        /// provided CanAccess returns true for the project.
        /// </summary>
        public class Access
        {
            public RightEnum[] Rights { get; set; }
            public RoleEnum[] Roles { get; set; }
            public StatusEnum[] Statuses { get; set; }
            public Func<Project, bool> CanAccess { get; set; }

            /// <summary>
            /// Empty arrays make an unset field match nothing instead of throwing in Contains, and
            /// the default predicate accepts every project.
            /// </summary>
            public Access()
            {
                Rights = Array.Empty<RightEnum>();
                Roles = Array.Empty<RoleEnum>();
                Statuses = Array.Empty<StatusEnum>();
                CanAccess = CanAlwaysTrue;
            }
        }

        /// <summary>
        /// Built once during static initialization; BuildAccesses reads AllStatus and AllRights,
        /// which are initialized first because they are declared earlier.
        /// </summary>
        private static List<Access> AllAccess { get; } = BuildAccesses();

        /// <summary>
        /// These overloads only let params collect typed arrays so each rule can list its members
        /// inline.
        /// </summary>
        private static RoleEnum[] ToArray(params RoleEnum[] values)
        {
            return values;
        }

        private static StatusEnum[] ToArray(params StatusEnum[] values)
        {
            return values;
        }

        private static RightEnum[] ToArray(params RightEnum[] values)
        {
            return values;
        }

        /// <summary>
        /// Rules are additive: a role's rights in a status are the union of every matching rule,
        /// and no rule removes a right. Several rules share the same array instances, so mutating
        /// one array alters every rule using it.
        /// </summary>
        private static List<Access> BuildAccesses()
        {
            var roles = ToArray(RoleEnum.Amd, RoleEnum.Isc, RoleEnum.Developper);
            var rolesSupport = ToArray(RoleEnum.Isc, RoleEnum.Technic, RoleEnum.Developper);
            var rolesTechnic = ToArray(RoleEnum.Technic, RoleEnum.Developper);
            var rolesViewer = ToArray(RoleEnum.ViewerOnly);
            var statusBeforeRedLine = GetBeforeRedLine();
            var statusPreliminary = ToArray(StatusEnum.PreliminaryBooking);
            var statusAfterRedLine = GetAfterRedLine();
            var statusOthers = ToArray(StatusEnum.POSentToTortatia, StatusEnum.Lost, StatusEnum.Cancelled);
            var statusAll = AllStatus.Select(x => x.Status).ToArray();
            var rightsAll = AllRights.Select(x => x.Right).ToArray();
            var rightSpecial = ToArray(RightEnum.CanEditPlannedShipDate);

            // Worked example: Technic appears in both rolesSupport and rolesTechnic, so before the
            // red line it gets all rights except CanEditPlannedShipDate from the support rule plus
            // that right from the technic rule, hence every right. Amd, by contrast, gets only
            // CanShowPricesIfPlanned and CanPrintQuotesIfPlanned in PreliminaryBooking, because
            // the second rule excludes that status from plain CanShowPrices.
            return new List<Access>(10)
            {
                new Access { Roles = roles, Statuses = statusBeforeRedLine, Rights = ToArray(RightEnum.CanSaveDocument, RightEnum.CanEditDocument, RightEnum.CanEditBOM, RightEnum.CanRequestFreightPrice, RightEnum.CanShowPrices, RightEnum.CanPrintQuotes) },
                new Access { Roles = roles, Statuses = statusAfterRedLine.Except(new[] { StatusEnum.PreliminaryBooking }).ToArray(), Rights = ToArray(RightEnum.CanShowPrices) },

                new Access { Roles = rolesSupport, Statuses = statusPreliminary, Rights = ToArray(RightEnum.CanSaveDocument, RightEnum.CanEditSummaryPrices, RightEnum.CanEditDiscount, RightEnum.CanRequestFreightPrice, RightEnum.CanEditFreightPrice) },

                new Access { Roles = roles, Statuses = statusAfterRedLine.ToArray(), Rights = ToArray(RightEnum.CanShowPricesIfPlanned, RightEnum.CanPrintQuotesIfPlanned) },

                new Access { Roles = rolesSupport, Statuses = statusBeforeRedLine, Rights = rightsAll.Except(rightSpecial).ToArray() },
                new Access { Roles = rolesSupport, Statuses = statusAfterRedLine, Rights = ToArray(RightEnum.CanShowPrices) },
                new Access { Roles = rolesSupport, Statuses = statusOthers, Rights = ToArray(RightEnum.CanShowPrices, RightEnum.CanPrintQuotes) },

                new Access { Roles = rolesTechnic, Statuses = statusBeforeRedLine, Rights = rightSpecial },
                new Access { Roles = rolesTechnic, Statuses = statusAfterRedLine, Rights = rightsAll },

                new Access { Roles = rolesViewer, Statuses = statusAll, Rights = ToArray(RightEnum.CanShowPrices, RightEnum.CanPrintQuotes) },
            };
        }

        /// <summary>
        /// Default predicate for Access and Move; no rule built here replaces it, so project checks
        /// currently always pass.
        /// </summary>
        private static bool CanAlwaysTrue(Project project)
        {
            return true;
        }

        /// <summary>
        /// Resolves the project's stage name to a status, then succeeds if any rule covering the
        /// role, status and right also accepts the project. For example, Isc with CanEditDiscount
        /// on a project whose stage name is "Preliminary Booking" matches the third rule and
        /// returns true.
        /// </summary>
        public static bool HasAccess(RoleEnum role, RightEnum right, Project project)
        {
            var statusDetail = GetStatusDetail(project.StageName);
            // An unrecognised or null stage name is treated as New, so such projects get the
            // earliest-stage rights.
            var status = statusDetail?.Status ?? StatusEnum.New;

            return AllAccess
                .Where(x => x.Roles.Contains(role) && x.Statuses.Contains(status) && x.Rights.Contains(right))
                .Any(x => x.CanAccess(project));
        }

        /// <summary>
        /// Status-only variant used by the export; it skips each rule's CanAccess predicate, since
        /// no project is available there.
        /// </summary>
        private static bool HasAccess(RoleEnum role, RightEnum right, StatusEnum status)
        {
            return AllAccess
                .Where(x => x.Roles.Contains(role) && x.Statuses.Contains(status) && x.Rights.Contains(right))
                .Any();
        }

        #endregion Access

        #region Status Changes

        /// <summary>
        /// A permitted transition between two statuses for a set of roles, gated by a project
        /// predicate.
        /// </summary>
        private class Move
        {
            public Move(StatusEnum fromStatus, StatusEnum toStatus, RoleEnum[] roles, Func<Project, bool> canMove)
            {
                Roles = roles;
                FromStatus = fromStatus;
                ToStatus = toStatus;
                CanMove = canMove;
            }

            public RoleEnum[] Roles { get; set; }
            public StatusEnum FromStatus { get; set; }
            public StatusEnum ToStatus { get; set; }
            public Func<Project, bool> CanMove { get; set; }
        }

        /// <summary>
        /// Built once at type initialization from AllStatus, which is declared earlier.
        /// </summary>
        private static List<Move> AvailableMoves { get; } = BuildAvailableMoves();

        /// <summary>
        /// Produces every ordered pair of distinct statuses: 11 statuses give 11 × 10 = 110 moves,
        /// all sharing one roles array and the always-true predicate.
        /// </summary>
        private static List<Move> BuildAvailableMoves()
        {
            var roles = ToArray(RoleEnum.Amd, RoleEnum.Isc, RoleEnum.Developper);
            var result = new List<Move>();

            foreach (var from in AllStatus)
            {
                // Compares StatusDetail references; each list entry is a distinct instance, so
                // this excludes only the self-transition.
                foreach (var to in AllStatus.Where(x => x != from))
                {
                    result.Add(new Move(from.Status, to.Status, roles, CanAlwaysTrue));
                }
            }

            return result;
        }

        #endregion Status Changes

        #region Export Roles

        /// <summary>
        /// Builds a French-titled Markdown document with one access section per role, excluding
        /// Developper, and writes it to the file, replacing any existing content.
        /// </summary>
        public static void ExportRoles(string filename)
        {
            var output = new StringBuilder();
            output.AppendLine("# Processus des soumissions");
            output.AppendLine();

            foreach (var role in AllRoles.Where(x => x.Role != RoleEnum.Developper))
            {
                PrintRole(output, role);
            }

            File.WriteAllText(filename, output.ToString());
        }

        private static void PrintRole(StringBuilder output, RoleDetail role)
        {
            output.AppendLine("# Role : " + role.Description);
            output.AppendLine();
            PrintRoleAccess(output, role);
        }

        /// <summary>
        /// Emits a Markdown table with one column per status (in AllStatus order) and one row per
        /// right (in AllRights order), alignment centred by the ":---:" markers.
        /// </summary>
        private static void PrintRoleAccess(StringBuilder output, RoleDetail role)
        {
            output.AppendLine("## Accès");
            output.AppendLine();

            var header = string.Join(" | ", AllStatus.Select(x => x.Description ?? ""));
            var headerUnderline = string.Join(" | ", AllStatus.Select(x => ":---:"));

            output.AppendLine("| Status | " + header + " |");
            output.AppendLine("|--------| " + headerUnderline + " |");

            foreach (var right in AllRights)
            {
                // Each cell asks the status-only HasAccess and shows a check mark when the role
                // has the right there, otherwise an empty cell.
                var checks = string.Join(" | ", AllStatus.Select(x => CheckString(HasAccess(role.Role, right.Right, x.Status)) ?? ""));
                output.AppendLine("| " + right.Description + " | " + checks + " |");
            }

            output.AppendLine();
        }

        /// <summary>
        /// Emits a Mermaid left-to-right flowchart: one node per status keyed by its enum name, one
        /// link per move, and node fills taken from the status colours.
        /// </summary>
        private static void PrintRoleWorkflow(StringBuilder output, RoleDetail role)
        {
            output.AppendLine("```mermaid");
            output.AppendLine("flowchart LR");

            foreach (var status in AllStatus)
            {
                output.AppendLine($"    {status.Status}[\"{status.Description}\"]");
            }
            output.AppendLine();

            // Non-Admin roles see only moves that include some non-Admin role; Admin sees them
            // all. With the moves built here every role list has non-Admin roles, so all 110
            // appear.
            var available = AvailableMoves.Where(x => x.Roles.Any(r => r != RoleEnum.Admin) || role.Role == RoleEnum.Admin);

            // Mermaid numbers links from 0 in declaration order, so this counter, advanced once
            // per emitted link, keeps each linkStyle on its own link.
            var linkIndex = 0;
            foreach (var move in available)
            {
                // Moves the role may make are drawn as thick green arrows; the others are drawn as
                // dotted grey arrows.
                if (move.Roles.Contains(role.Role))
                {
                    output.AppendLine($"    {move.FromStatus} ==> {move.ToStatus}");
                    output.AppendLine($"    linkStyle {linkIndex} stroke-width:3px,stroke:green;");
                }
                else
                {
                    output.AppendLine($"    {move.FromStatus} -.-> {move.ToStatus}");
                    output.AppendLine($"    linkStyle {linkIndex} stroke-width:3px,stroke:gray;");
                }
                linkIndex++;
            }
            output.AppendLine();

            foreach (var status in AllStatus)
            {
                // Node styles must come after the nodes they name; colours are written as hex
                // because Mermaid expects CSS colour values.
                output.AppendLine($"    style {status.Status} fill:{HexConverter(status.BackColor)},color:{HexConverter(status.ForeColor)},text-align:left");
            }

            output.AppendLine("```");
            output.AppendLine();
        }

        #endregion Export Roles

        #region Utils

        /// <summary>
        /// Returns the HTML entity for a check mark, which Markdown renderers display inside table
        /// cells.
        /// </summary>
        private static string CheckString(bool value)
        {
            return value ? "&#10003;" : "";
        }

        /// <summary>
        /// Formats red, green and blue as two uppercase hex digits each, dropping alpha;
        /// Color.DodgerBlue (30, 144, 255) becomes "#1E90FF".
        /// </summary>
        private static string HexConverter(System.Drawing.Color c)
        {
            return "#" + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");
        }

        /// <summary>
        /// Validates the opportunity id, ensures its folder exists under a per-prefix subfolder of
        /// the shared projects root, then opens it.
        /// </summary>
        public static void OpenFolder(string opportunityId)
        {
            if (opportunityId == null)
            {
                Foundation.Windows.UIService.ShowError("L'opportunité '" + opportunityId + "' n'est pas valide", "Erreur", default(Foundation.Windows.UIServiceButtons?));
                return;
            }

            // Requires two digits, a hyphen, then five digits, such as "23-01234"; in .NET, \d
            // also accepts other Unicode decimal digits.
            if (!Regex.Match(opportunityId, @"^\d{2}-\d{5}$").Success)
            {
                Foundation.Windows.UIService.ShowError("L'opportunité '" + opportunityId + "' n'est pas valide", "Erreur", default(Foundation.Windows.UIServiceButtons?));
                return;
            }

            // For "23-01234" the prefix folder is "23-XXXXX", so the target path is the root, then
            // 23-XXXXX, then 23-01234.
            var tempPrefix = opportunityId.Substring(0, 2) + "-XXXXX";
            var directory = Path.Combine(@"\\fileserver.example\Technique$\PROJET TORTATIA", tempPrefix, opportunityId);

            // A missing folder is seeded by passing the "00-XXXXX" template folder and the target
            // path to FileService.Copy before opening.
            if (!Directory.Exists(directory))
            {
                FileService.Copy(@"\\fileserver.example\Technique$\PROJET TORTATIA\00-XXXXX", directory);
            }

            Foundation.ProcessHelper.OpenFile(directory);
        }

        #endregion Utils

        #region Red Line

        /// <summary>
        /// True when the stage name maps to a late status; an unknown stage name counts as New and
        /// returns false, while "Lost" returns true.
        /// </summary>
        public static bool HasCrossedRedLine(string stageName)
        {
            var after = GetAfterRedLine();
            var status = GetStatusDetail(stageName)?.Status ?? StatusEnum.New;
            return after.Contains(status);
        }

        /// <summary>
        /// Early statuses; together with GetAfterRedLine this covers all 11 statuses with no
        /// overlap. A new array is returned on each call.
        /// </summary>
        private static StatusEnum[] GetBeforeRedLine()
        {
            return new[]
            {
                StatusEnum.New,
                StatusEnum.Qualification,
                StatusEnum.ValueProposal,
                StatusEnum.FormalProposal,
                StatusEnum.OvercomeObjections,
                StatusEnum.Commitment,
                StatusEnum.POSentToAMD,
            };
        }

        /// <summary>
        /// Late statuses; PreliminaryBooking is here even though its enum value sits between
        /// OvercomeObjections and Commitment.
        /// </summary>
        private static StatusEnum[] GetAfterRedLine()
        {
            return new[]
            {
                StatusEnum.PreliminaryBooking,
                StatusEnum.POSentToTortatia,
                StatusEnum.Lost,
                StatusEnum.Cancelled
            };
        }

        #endregion Red Line
    }
}
