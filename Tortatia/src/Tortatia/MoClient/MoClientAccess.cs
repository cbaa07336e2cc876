/*
 * Answers, for the current session, which features, menus and editing rights the program offers.
 * Most checks read the connected user from MoClientProxy.Instance in one of three ways: the
 * account name through IsAnyUserOf, account features through HasFeature, or the administrator
 * flag. Menu checks instead look up AllowedPermissions, which SetRole fills from the server using
 * the role's name. Editing and price rights combine the current Role with the open project through
 * QuoteProcess.HasAccess. Nothing but the permission list is stored, so each other answer reflects
 * the user and project at the moment of the call.
 */
using System;
using System.Linq;
using Tortatia.MoDraw.Main;
using static Tortatia.MoDraw.Main.QuoteProcess;

namespace Tortatia.MoClient
{
    public static class MoClientAccess
    {
        /// <summary>
        /// Once set, every later SetRole loads an empty permission list instead of asking the
        /// server, and nothing here resets it.
        /// </summary>
        private static bool NoPermission = false;

        /// <summary>
        /// Role names sent to the server when fetching permissions. Several roles share one name;
        /// see GetRoleName.
        /// </summary>
        private const string RoleNameAMD = "AMD (Standard)";
        private const string RoleNameISC = "RSM / ISC";
        private const string RoleNameDev = "IT & Programmation";

        /// <summary>
        /// Starts as Amd until SetRole changes it. In Amd mode IsTortatia, IsDeveloper and the
        /// test-group checks all turn false.
        /// </summary>
        public static RoleEnum Role { get; private set; } = RoleEnum.Amd;

        /// <summary>
        /// Empty until SetRole runs, so every HasPermission check, and every menu check built on
        /// it, is false before a role is set.
        /// </summary>
        private static string[] AllowedPermissions { get; set; } = Array.Empty<string>();

        public static bool ModeAmd => Role == RoleEnum.Amd;

        /// <summary>
        /// Read live from the connected user on each call, not stored here.
        /// </summary>
        public static bool IsAdministrator => MoClientProxy.Instance.ConnectedUser.Administrator;
        /// <summary>
        /// These switches have fixed values and give the same answer for every user and role.
        /// </summary>
        public static bool HasPickupFee => true;
        public static bool HasPackagingFee => true;
        public static bool HasColorManagement => true;
        public static bool NoWoodPanelsAndTopsOption => false;
        public static bool NoWoodShowUIWarning => true;
        public static bool NoWoodPanels => true;
        public static bool NoWoodTops => true;


        /// <summary>
        /// Developer accounts outside Amd mode pass, as does the one listed account, whose name is
        /// matched without regard to case. The next three properties follow the same pattern with
        /// one account each.
        /// </summary>
        public static bool IsYvesBelanger => IsDeveloper() || IsAnyUserOf("user01");

        public static bool IsJoeyBoudreau => IsDeveloper() || IsAnyUserOf("user02");

        public static bool IsValerieBigras => IsDeveloper() || IsAnyUserOf("user03");

        public static bool IsLouisMarie => IsDeveloper() || IsAnyUserOf("user04");

        /// <summary>
        /// Dealers with wider shelving ranges. Each is a feature of the connected user's account;
        /// with no connected user they are off.
        /// </summary>
        public static bool IsElreLor => HasDealerFeature("ELRELOR");

        /// <summary>
        /// Like IsElreLor, this checks a single feature name on the connected user's account.
        /// </summary>
        public static bool IsGaltaLor => HasDealerFeature("GALTALOR");

        public static bool IsZenbeZa => HasDealerFeature("ZENBEZA");

        /// <summary>
        /// Same check as the dealer properties above, written as a method.
        /// </summary>
        public static bool IsDralenex()
        {
            return HasDealerFeature("DRALENEX");
        }

        /// <summary>
        /// The null-conditional call gives a bool?, and comparing it with true turns a missing user
        /// into false rather than null.
        /// </summary>
        private static bool HasDealerFeature(string feature)
        {
            return MoClientProxy.Instance.ConnectedUser?.HasFeature(feature) == true;
        }

        

        /// <summary>
        /// Administrators outside Amd mode pass, as does the listed account in any mode.
        /// </summary>
        public static bool HasRemoveButton => IsTortatia() || IsAnyUserOf("user05");

        /// <summary>
        /// Inverted: freight is read-only unless the account has the FREIGHT_RW feature.
        /// </summary>
        public static bool IsFreightReadOnly => !HasFeature("FREIGHT_RW");

        /// <summary>
        /// Uses IsReallyDeveloper, so unlike IsDeveloper it still holds in Amd mode.
        /// </summary>
        public static bool HasSmartSpace4DShelving => IsReallyDeveloper();
        public static bool HasSmartSpaceBulkRak => true;

        public static bool HasSmartSpaceNoShelving => IsTortatia() || IsAnyUserOf("user06", "user07");

        

        /// <summary>
        /// Only affects permissions loaded by later SetRole calls. A list already in
        /// AllowedPermissions stays until the next SetRole.
        /// </summary>
        public static void SetNoPermission()
        {
            NoPermission = true;
        }

        /// <summary>
        /// Role and permissions change together, so HasPermission always matches the current role.
        /// Unless NoPermission is set, each call makes a server request.
        /// </summary>
        internal static void SetRole(RoleEnum role)
        {
            Role = role;
            AllowedPermissions = GetRolePermissions(role);
        }

        private static string[] GetRolePermissions(RoleEnum role)
        {
            return NoPermission ? Array.Empty<string>() : MoClientProxy.Instance.GetRolePermissions(GetRoleName(role));
        }

        /// <summary>
        /// Maps roles onto three server names: Amd and ViewerOnly share one, Isc and Technic share
        /// another, and any unlisted value falls back to the Amd name. For example,
        /// RoleEnum.Technic fetches the same permissions as Isc.
        /// </summary>
        private static string GetRoleName(RoleEnum role)
        {
            return role switch
            {
                RoleEnum.Amd => RoleNameAMD,
                RoleEnum.ViewerOnly => RoleNameAMD,
                RoleEnum.Isc => RoleNameISC,
                RoleEnum.Technic => RoleNameISC,
                RoleEnum.Developper => RoleNameDev,
                _ => RoleNameAMD,
            };
        }

        /// <summary>
        /// True only for an administrator whose role is not Amd. An administrator in the Amd role
        /// gets false, which hides every option gated on this check.
        /// </summary>
        public static bool IsTortatia()
        {
            return !ModeAmd && IsAdministrator;
        }

        public static bool HasLEDGuard()
        {
            return true;
        }

        public static bool ShowDalmetoCapacity()
        {
            return false;
        }

        /// <summary>
        /// Tied to IsTortatia, like several options below, so it turns off when the role is Amd.
        /// </summary>
        public static bool HasSideDoors()
        {
            return IsTortatia();
        }

        public static bool HasSmartSpaceDoors()
        {
            return IsDeveloper() || IsAnyUserOf("user08");
        }

        public static bool CanCustomizePanelHeight()
        {
            return IsDeveloper() || IsAnyUserOf("user01", "user02");
        }

        /// <summary>
        /// Depends only on the account feature, not on role or administrator status.
        /// </summary>
        public static bool CanUnlock()
        {
            return HasFeature("CAN_UNLOCK");
        }

        public static bool UseNewHttpClient()
        {
            return false;
        }

        /// <summary>
        /// The feature or a developer outside Amd mode passes.
        /// </summary>
        public static bool IsTargetAdvanced()
        {
            return HasFeature("TARGET_ADV") || IsDeveloper();
        }

        /// <summary>
        /// Example: a listed developer account in the Amd role gets false here but true from
        /// IsReallyDeveloper.
        /// </summary>
        public static bool IsDeveloper()
        {
            return !ModeAmd && IsReallyDeveloper();
        }

        public static bool IsReallyDeveloper()
        {
            // Account names only, compared without regard to case through IsAnyUserOf, with no
            // mode check.
            return IsAnyUserOf("user07", "user09", "user10", "server", "user11");
        }

        /// <summary>
        /// These role checks read account features, not the Role property set by SetRole.
        /// </summary>
        public static bool HasRoleTechnic()
        {
            return HasFeature("ROLE_TECHNIC");
        }

        public static bool HasRoleTechnicManager()
        {
            return HasFeature("ROLE_TECHNIC_MANAGER");
        }

        public static bool HasRolePlanner()
        {
            return HasFeature("ROLE_PLANNER");
        }

        public static bool HasRoleViewerOnly()
        {
            return HasFeature("ROLE_VIEWERONLY");
        }

        public static bool HasQuadraMobile()
        {
            return IsTortatia();
        }

        public static bool HasGalrotorTextileSupport()
        {
            return IsTortatia();
        }

        /// <summary>
        /// Developer accounts only, in any mode.
        /// </summary>
        public static bool HasRackingKonstant()
        {
            return IsReallyDeveloper();
        }

        public static bool HasLoopAir()
        {
            return true;
        }

        public static bool HasGreenWalk()
        {
            return true;
        }

        /// <summary>
        /// Both extended options use the same rule and the same account list, and both are off in
        /// Amd mode.
        /// </summary>
        public static bool HasGreenRakExtended()
        {
            return !ModeAmd && IsAnyUserOf("user07", "user11", "user12", "user01");
        }

        public static bool HasGrowRakExtended()
        {
            return !ModeAmd && IsAnyUserOf("user07", "user11", "user12", "user01");
        }

        public static bool IsTestGroup()
        {
            return !ModeAmd && IsAnyUserOf("user07", "user11", "user09", "user12", "user13");
        }

        /// <summary>
        /// Unlike IsTestGroup there is no mode check, so these accounts pass in Amd mode too.
        /// </summary>
        public static bool IsMoDrawGroup()
        {
            return IsAnyUserOf("user07", "user11", "user09", "user14", "user13", "user12", "user15");
        }

        /// <summary>
        /// Needs both the account feature and the main program's Testing flag.
        /// </summary>
        public static bool IsCanary()
        {
            return HasFeature("MODRAW_TEST") && MoDrawMain.Instance.Testing;
        }

        /// <summary>
        /// Both sides are lower-cased, so a connected name "Server" matches "server". With no
        /// connected user or no user name, currentUser is null and no entry equals it, so the
        /// result is false. An empty list also gives false.
        /// </summary>
        public static bool IsAnyUserOf(params string[] users)
        {
            string currentUser = MoClientProxy.Instance.ConnectedUser?.User?.ToLower();
            return users.Select(x => x.ToLower()).Any(user => currentUser == user);
        }

        /// <summary>
        /// Asks the connected user's account for the named feature on every call; nothing is
        /// cached.
        /// </summary>
        public static bool HasFeature(string feature)
        {
            return MoClientProxy.Instance.ConnectedUser.HasFeature(feature);
        }

        public static bool HasPermission(string permission)
        {
            // Exact, case-sensitive match against the list loaded by the last SetRole.
            return AllowedPermissions.Contains(permission);
        }

        /// <summary>
        /// Gives the same result as the account property near the top for this account, with the
        /// two tests in the other order. IsJoey below mirrors its own property in the same way.
        /// </summary>
        public static bool IsYves()
        {
            return IsAnyUserOf("user01") || IsDeveloper();
        }

        public static bool IsJoey()
        {
            return IsAnyUserOf("user02") || IsDeveloper();
        }

        /// <summary>
        /// The account feature or administrator status outside Amd mode is enough.
        /// </summary>
        public static bool HasKeepAndRebuild()
        {
            return HasFeature("CAN_KEEPANDREBUILD") || IsTortatia();
        }

        public static bool HasSmartSpace144()
        {
            // Listed accounts pass even in Amd mode. Others need IsTortatia.
            return IsAnyUserOf( "user01", "user04", "server" ) || IsTortatia();
        }

        /// <summary>
        /// Names only, with no mode check and no developer shortcut.
        /// </summary>
        public static bool IsInsideSalesManager()
        {
            return IsAnyUserOf("user07", "user14", "server");
        }

        public static bool AllDiscountLevel()
        {
            return IsTortatia();
        }

        /// <summary>
        /// Developer accounts in any mode, or accounts with the GSA2 feature.
        /// </summary>
        public static bool HasGSA2()
        {
            return IsReallyDeveloper() || HasFeature("GSA2");
        }

        public static bool CanEditGSAConstants()
        {
            return IsReallyDeveloper();
        }

        public static bool HasGSA()
        {
            // Reads a flag on the user object rather than a feature string, unlike HasGSA2.
            return MoClientProxy.Instance.ConnectedUser.GSA;
        }

        /// <summary>
        /// Shares the test-group rule, so it is off in Amd mode.
        /// </summary>
        public static bool HasHiBay()
        {
            return IsTestGroup();
        }

        public static bool HasMenuProductLockers()
        {
            // The product menu checks from here read AllowedPermissions, so they follow the role
            // passed to SetRole rather than the account's features.
            return HasPermission(Permissions.PROD_LOCKERS);
        }

        public static bool HasMenuProductLockersEvidence()
        {
            return HasPermission(Permissions.PROD_LOCKERS_EVIDENCE);
        }

        public static bool HasMenuProductLockersGear()
        {
            return HasPermission(Permissions.PROD_LOCKERS_GEAR);
        }

        public static bool HasMenuProductLockersAthletic()
        {
            return HasPermission(Permissions.PROD_LOCKERS_ATHLETIC);
        }

        public static bool HasMenuProductLockersPersonal()
        {
            return HasPermission(Permissions.PROD_LOCKERS_PERSONAL);
        }

        /// <summary>
        /// Fixed off for every user and role, like the two checks after it.
        /// </summary>
        public static bool HasMenuProductLockersHealthcare()
        {
            return false;
        }

        public static bool HasMenuProductLockersSports()
        {
            return false;
        }

        public static bool HasMenuProductLockersGolf()
        {
            return false;
        }

        /// <summary>
        /// Never returns false: null when IsTortatia fails, true otherwise, so callers must handle
        /// a nullable result.
        /// </summary>
        public static bool? HasSpeedDeck()
        {
            if (!IsTortatia())
            {
                return null;
            }

            return true;
        }

        /// <summary>
        /// Read from the user object on each call.
        /// </summary>
        public static bool HasUnlimitedCarriageLength()
        {
            return MoClientProxy.Instance.ConnectedUser.UnlimitedCarriageLength;
        }

        /// <summary>
        /// Developer accounts skip saving in any mode. SendCustomMaterial below tests IsDeveloper
        /// instead, so it depends on the mode.
        /// </summary>
        public static bool SaveToMoNet()
        {
            return !IsReallyDeveloper();
        }

        public static bool SendCustomMaterial()
        {
            return !IsDeveloper();
        }

        public static bool CanReadProductType()
        {
            return true;
        }

        /// <summary>
        /// IsDeveloper already requires a non-Amd mode, so in Amd mode neither test passes.
        /// </summary>
        public static bool CanExplode()
        {
            return IsTortatia() || IsDeveloper();
        }

        /// <summary>
        /// Export follows print-with-errors, so both open for the same users.
        /// </summary>
        public static bool CanExport()
        {
            return CanPrintWithErrors();
        }

        public static bool CanPrint()
        {
            return IsTortatia();
        }

        public static bool CanPrintWithErrors()
        {
            return IsTortatia();
        }

        /// <summary>
        /// Needs both the role's right for the open project and a project not marked read-only. A
        /// read-only project denies every edit right that uses this method, whatever the role.
        /// </summary>
        private static bool HasEditAccess(RightEnum rightEnum)
        {
            var project = MoDrawMain.Instance.Project;
            return QuoteProcess.HasAccess(Role, rightEnum, project) && !project.IsReadOnly;
        }

        public static bool CanSaveDocument()
        {
            return HasEditAccess(RightEnum.CanSaveDocument);
        }

        public static bool CanEditDocument()
        {
            return HasEditAccess(RightEnum.CanEditDocument);
        }

        public static bool CanEditBOM()
        {
            return HasEditAccess(RightEnum.CanEditBOM);
        }

        public static bool CanEditBOMAdvanced()
        {
            return HasEditAccess(RightEnum.CanEditBOMAdvanced);
        }

        public static bool CanEditSummaryPrices()
        {
            return HasEditAccess(RightEnum.CanEditSummaryPrices);
        }

        public static bool CanEditDiscount()
        {
            return HasEditAccess(RightEnum.CanEditDiscount);
        }

        public static bool CanRequestFreightPrice()
        {
            return HasEditAccess(RightEnum.CanRequestFreightPrice);
        }

        public static bool CanEditFreightPrice()
        {
            return HasEditAccess(RightEnum.CanEditFreightPrice);
        }

        public static bool CanIgnorePlannedShipDate()
        {
            return IsTortatia(); //Only Tortatia Admins should be able to ignore planned ship date.
        }

        /// <summary>
        /// A project counts as planned if it reports so, or if the user may ignore the planned ship
        /// date.
        /// </summary>
        private static bool IsPlanned()
        {
            return MoDrawMain.Instance.Project.IsPlanned() || CanIgnorePlannedShipDate();
        }

        /// <summary>
        /// Tried in order: an unconditional right wins; otherwise a planned-only right needs
        /// IsPlanned; with neither right the result is false. Example: a non-administrator whose
        /// role has only CanShowPricesIfPlanned, on an unplanned project, gets false.
        /// </summary>
        public static bool CanShowPrices()
        {
            if (QuoteProcess.HasAccess(Role, RightEnum.CanShowPrices, MoDrawMain.Instance.Project))
            {
                return true;
            }

            if (QuoteProcess.HasAccess(Role, RightEnum.CanShowPricesIfPlanned, MoDrawMain.Instance.Project))
            {
                if (IsPlanned())
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Same two-step check as CanShowPrices. A refusal carries a message for the user, and
        /// success carries null. An unplanned project under a planned-only right gets its own
        /// message.
        /// </summary>
        public static (bool, string) CanPrintQuotes()
        {
            if (QuoteProcess.HasAccess(Role, RightEnum.CanPrintQuotes, MoDrawMain.Instance.Project))
            {
                return (true, null);
            }

            if (QuoteProcess.HasAccess(Role, RightEnum.CanPrintQuotesIfPlanned, MoDrawMain.Instance.Project))
            {
                if (IsPlanned())
                {
                    return (true, null);
                }

                return (false, "Cannot print an unplanned quote at this stage.");
            }

            return (false, "Cannot print the quote at this stage.");
        }

        #region MenuProduct

        /// <summary>
        /// On for every user and role.
        /// </summary>
        internal static bool HasMenuProductCabinetsFlatFileCabinet()
        {
            return true;
        }

        /// <summary>
        /// An edit right, so it is also refused on a read-only project.
        /// </summary>
        public static bool CanEditPlannedShipDate()
        {
            return HasEditAccess(RightEnum.CanEditPlannedShipDate);
        }

        public static bool HasMenuProductMobile()
        {
            return HasPermission(Permissions.PROD_MOBILE);
        }

        internal static bool HasMenuProductMobileSmartGlide()
        {
            return HasPermission(Permissions.PROD_MOBILE_SMARTGLIDE);
        }

        internal static bool HasMenuProductMobileSmartSpaceManual()
        {
            return HasPermission(Permissions.PROD_MOBILE_SMARTSPACE_2M);
        }

        internal static bool HasMenuProductMobileSmartSpaceMechanical()
        {
            return HasPermission(Permissions.PROD_MOBILE_SMARTSPACE_2MA);
        }

        internal static bool HasMenuProductSmartSpacePowered()
        {
            return HasPermission(Permissions.PROD_MOBILE_SMARTSPACE_2P);
        }

        public static bool HasMenuProductMobileTelletra()
        {
            return HasPermission(Permissions.PROD_MOBILE_TELLETRA);
        }

        /// <summary>
        /// The permission or a listed account passes the first part. HasLEDGuard, fixed at true,
        /// must also hold.
        /// </summary>
        public static bool HasMenuProductMobileSafeAisleSafest()
        {
            return (HasPermission(Permissions.PROD_MOBILE_SAFEAISLE_SAFEST) ||
                   IsAnyUserOf("user16", "user13", "user17", "user18")) && HasLEDGuard();
        }

        public static bool HasMenuProductMobileSafeAisleIntermediate()
        {
            return HasPermission(Permissions.PROD_MOBILE_SAFEAISLE_INTERMEDIATE);
        }

        public static bool HasMenuProductMobileSafeAisleBasic()
        {
            return HasPermission(Permissions.PROD_MOBILE_SAFEAISLE_BASIC);
        }

        public static bool HasMenuProductMobileRackNRoll16Mechanical()
        {
            return HasPermission(Permissions.PROD_MOBILE_RACKNROLL_8MA);
        }


        internal static bool HasMenuProductMobileRackNRollPowered()
        {
            return HasPermission(Permissions.PROD_MOBILE_RACKNROLL_8P);
        }

        internal static bool HasMenuProductMobileGreenRak()
        {
            return HasPermission(Permissions.PROD_MOBILE_GREENRAK);
        }


        internal static bool HasMenuProductMobileGrowNRollMechanical()
        {
            return HasPermission(Permissions.PROD_MOBILE_GROWNROLL);
        }


        internal static bool HasMenuProductMobileBulkNRoll()
        {
            return HasPermission(Permissions.PROD_MOBILE_BULKNROLL);
        }

        internal static bool HasMenuProductMobileHD16MA()
        {
            return HasPermission(Permissions.PROD_MOBILE_HD16MA);
        }

        public static bool HasMenuProductMobileSafeRak32Gen1()
        {
            return HasPermission(Permissions.PROD_MOBILE_SAFERAK_32P_GEN1);
        }

        public static bool HasMenuProductMobileSafeRak32Gen2()
        {
            return HasPermission(Permissions.PROD_MOBILE_SAFERAK_32P_GEN2);
        }

        internal static bool HasMenuProductMobileSafeRak60Gen2()
        {
            return HasPermission(Permissions.PROD_MOBILE_SAFERAK_60P);
        }

        public static bool HasMenuProductStationary()
        {
            return HasPermission(Permissions.PROD_SHELVING);
        }

        internal static bool HasMenuProductStationarySmartShelf()
        {
            return HasPermission(Permissions.PROD_SHELVING_SMARTSHELF);
        }

        internal static bool HasMenuProductStationaryGalrotor()
        {
            return HasPermission(Permissions.PROD_SHELVING_GALROTOR);
        }

        internal static bool HasMenuProductStationaryCabinetStyle()
        {
            return HasPermission(Permissions.PROD_SHELVING_CABINETSTYLE);
        }

        internal static bool HasMenuProductStationaryBulkRak()
        {
            return HasPermission(Permissions.PROD_SHELVING_BULKRAK);
        }

        internal static bool HasMenuProductStationary4DWideSpan()
        {
            return HasPermission(Permissions.PROD_SHELVING_4DWIDESPAN);
        }

        internal static bool HasMenuProductStationaryLightDutyRacking()
        {
            return HasPermission(Permissions.PROD_SHELVING_LIGHTDUTY);
        }

        internal static bool HasMenuProductStationaryGrowRak()
        {
            return HasPermission(Permissions.PROD_SHELVING_GROWRAK);
        }

        internal static bool HasMenuProductStationaryHighBay()
        {
            return HasPermission(Permissions.PROD_SHELVING_HIBAY);
        }

        internal static bool HasMenuProductStationaryGalrotorTBase()
        {
            return HasPermission(Permissions.PROD_SHELVING_TBASE);
        }

        internal static bool HasMenuProductStationaryDalmetoRacking()
        {
            return HasPermission(Permissions.PROD_SHELVING_PALLETRACKING);
        }

        internal static bool HasMenuProductHybriaCurve()
        {
            return HasPermission(Permissions.PROD_SHELVING_HYBRIACURVE);
        }

        internal static bool HasMenuProductShelvingWithDrawers()
        {
            return HasPermission(Permissions.PROD_SHELVING_WITHDRAWERS);
        }

        /// <summary>
        /// Top-level product menus use the same permission list as their entries, so each entry is
        /// checked separately from its menu.
        /// </summary>
        internal static bool HasMenuProductCabinets()
        {
            return HasPermission(Permissions.PROD_CABINET);
        }

        internal static bool HasMenuProductCabinetsLightDutyDrawer()
        {
            return HasPermission(Permissions.PROD_CABINET_LIGHTDUTY);
        }

        internal static bool HasMenuProductWorkbenches()
        {
            return HasPermission(Permissions.PROD_WORKBENCH);
        }

        public static bool HasMenuProductHangingStorageScreens()
        {
            return HasPermission(Permissions.PROD_HANGING_STORAGE);
        }

        internal static bool HasMenuProductHangingStorageScreensModulArt()
        {
            return HasPermission(Permissions.PROD_HANGING_STORAGE_MODULART);
        }

        internal static bool HasMenuProductHangingStorageScreensArtRackLateral()
        {
            return HasPermission(Permissions.PROD_HANGING_STORAGE_ARTRACK);
        }

        internal static bool HasMenuProductHangingStorageScreensPullOut()
        {
            return HasPermission(Permissions.PROD_HANGING_STORAGE_PULLOUT);
        }

        internal static bool HasMenuProductHangingStorageScreensStaticScreens()
        {
            return HasPermission(Permissions.PROD_HANGING_STORAGE_STATICSCREEN);
        }

        internal static bool HasMenuProductCarts()
        {
            return HasPermission(Permissions.PROD_CARTS);
        }

        internal static bool HasMenuProductCartsCasters()
        {
            return HasPermission(Permissions.PROD_CARTS_CASTERS);
        }

        internal static bool HasMenuProductCartsDryCart()
        {
            return HasPermission(Permissions.PROD_CARTS_DRYCART);
        }

        internal static bool HasMenuProductCartsDryingBudsCart()
        {
            return HasPermission(Permissions.PROD_CARTS_DRYINGCART);
        }

        internal static bool HasMenuProductCartsCloneVegCart()
        {
            return HasPermission(Permissions.PROD_CARTS_VEGCART);
        }

        #endregion
    }
}
