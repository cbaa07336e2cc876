/*
 * Turns one carriage handle's option flags into bill-of-materials lines on a quote. Calculate adds
 * them in order: first a handle product, or one of two fixed codes when the system asks for it.
 * Next comes an AutoZone column and cover, a column with an optional cover, or a shelving
 * mechanism. Last come the chain and an optional lock pin. Private switch helpers pick each
 * product code from Handle, Size, Shelving, Wood, BackToBack, NewCarriage and Width, and
 * GetCharging decides how the handle and mechanism lines are billed.
 */
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;

namespace Tortatia.MoSystems.Telletra {
    /// <summary>
    /// Builds the handle, column or mechanism, chain and lock pin parts for one carriage handle.
    /// </summary>
    public class TelletraHandle {
        /// <summary>
        /// Read only by the SmartShelf mechanism lookups, where it selects one fixed code in place
        /// of a width-based code.
        /// </summary>
        public bool BackToBack;
        public bool Closing;
        public string HandleColor;
        public string PanelColor;
        public bool Column;
        public bool ColumnCover;
        public HandleEnum Handle;
        public bool LockPin;
        /// <summary>
        /// Decides both billing through GetCharging and which family of SmartShelf mechanism codes
        /// is used.
        /// </summary>
        public bool NewCarriage;
        public ShelvingEnum Shelving;
        public SizeEnum Size;
        /// <summary>
        /// Formatted as the last two-digit segment of SmartShelf mechanism codes that are not
        /// back-to-back; for example 7 gives .07 and 12.6 rounds to .13.
        /// </summary>
        public float Width;
        /// <summary>
        /// Picks the wood variant of handle, column and mechanism codes; SafeCrank handle codes and
        /// AutoZone columns and covers do not read it.
        /// </summary>
        public bool Wood;

        public void Calculate(BOM quote, GenericSystem system, string shelvingColor) {
            // These two system flags replace the usual handle product, and its colour and
            // charging, with fixed codes.
            if(system.HandleWithoutLockWithEnglishLabel) {
                // These fixed codes bypass GetCharging and carry no colour, so they are billed
                // Normal even on old carriages.
                quote.AddProduct(1, "00.620.107.01", "", "", MaterialEnum.Normal);
            }
            else if(system.TargetHandle) {
                quote.AddProduct(1, "00.620.180.11", "", "", MaterialEnum.Normal);
            }
            else {
                // Passing true asks for no charge, which GetCharging grants only on old carriages.
                AddProduct(quote, GetHandleProduct(), true, HandleColor);    
            }
            // AutoZone takes precedence over Column; the mechanism is added only when neither
            // applies.
            if(system.AutoZoneColumn)
                CalculateAutoZone(quote);
            else if(Column)
                CalculateWithColumn(quote);
            else
                CalculateWithoutColumn(quote, shelvingColor);
            // The chain is billed normally on new carriages; on old ones GetCharging returns
            // NoCharge.
            AddProduct(quote, GetChainProduct(), !NewCarriage);
            // Lock pins pass false and so are billed Normal on every carriage; with LockPin off
            // the list is empty and nothing is added.
            AddProducts(quote, GetLockPinProducts(), false);
        }

        /// <summary>
        /// An empty product code is still passed to the quote; unknown handle or size values
        /// produce "".
        /// </summary>
        private void AddProduct(BOM quote, string product, bool nocharge, string color = "") {
            quote.AddProduct(1, product, "", color, GetCharging(nocharge));
        }

        private void AddProducts(BOM quote, IEnumerable<string> products, bool noCharge) {
            foreach(string product in products)
                AddProduct(quote, product, noCharge);
        }

        /// <summary>
        /// Adds both the column and its cover whatever ColumnCover says, unlike
        /// CalculateWithColumn.
        /// </summary>
        private void CalculateAutoZone(BOM quote) {
            CalculateAutoZoneColumn(quote);
            CalculateAutoZoneColumnCover(quote);
        }

        private void CalculateAutoZoneColumn(BOM quote) {
            // A handle value outside these three cases adds nothing, because the switch has no
            // default.
            switch(Handle) {
            case HandleEnum.Swivel: { quote.AddProduct(1, "MOCCOLLUMN.04A", "", "", MaterialEnum.Normal); return; }
            case HandleEnum.BlackProw: {  quote.AddProduct(1, "MOCCOLLUMN.04A", "", "", MaterialEnum.Normal); return; }
            // The AutoZone column carries no colour, while its cover takes PanelColor.
            case HandleEnum.SafeCrank: { quote.AddProduct(1, "MOCCOLLUMN.06A", "", "", MaterialEnum.Normal); return; }
            }
        }

        private void CalculateAutoZoneColumnCover(BOM quote) {
            switch(Handle) {
            case HandleEnum.Swivel: { quote.AddProduct(1, "00.620.557.02", "", PanelColor, MaterialEnum.Normal); return; }
            case HandleEnum.BlackProw: { quote.AddProduct(1, "00.620.557.02", "", PanelColor, MaterialEnum.Normal); return; }
            case HandleEnum.SafeCrank: { quote.AddProduct(1, "00.620.557.03", "", PanelColor, MaterialEnum.Normal); return; }
            }
        }

        private void CalculateColumn(BOM quote) {
            switch(Handle) {
            // Wood swaps in a separate column code; for example a wooden SafeCrank column is
            // MOCCOLLUMN.07A rather than MOCCOLLUMN.06A.
            case HandleEnum.Swivel: { quote.AddProduct(1, Wood ? "MOCCOLLUMN.03A" : "MOCCOLLUMN.01A", "", PanelColor, MaterialEnum.Normal); return; }
            case HandleEnum.BlackProw: { quote.AddProduct(1, Wood ? "MOCCOLLUMN.03A" : "MOCCOLLUMN.01A", "", PanelColor, MaterialEnum.Normal); return; }
            case HandleEnum.SafeCrank: { quote.AddProduct(1, Wood ? "MOCCOLLUMN.07A" : "MOCCOLLUMN.06A", "", PanelColor, MaterialEnum.Normal); return; }
            }
        }

        private void CalculateColumnCover(BOM quote) {
            switch(Handle) {
            // Swivel and BlackProw share the .01 cover; SafeCrank uses .03, the same cover as its
            // AutoZone variant.
            case HandleEnum.Swivel: { quote.AddProduct(1, "00.620.557.01", "", PanelColor, MaterialEnum.Normal); return; }
            case HandleEnum.BlackProw: { quote.AddProduct(1, "00.620.557.01", "", PanelColor, MaterialEnum.Normal); return; }
            case HandleEnum.SafeCrank: { quote.AddProduct(1, "00.620.557.03", "", PanelColor, MaterialEnum.Normal); return; }
            }
        }

        private void CalculateWithColumn(BOM quote) {
            CalculateColumn(quote);
            // Without ColumnCover only the column line is added.
            if(ColumnCover) CalculateColumnCover(quote);
        }

        private void CalculateWithoutColumn(BOM quote, string shelvingColor) {
            // The mechanism is coloured with the shelving colour passed into Calculate, not with
            // HandleColor or PanelColor.
            AddProduct(quote, GetMechanismProduct(), true, shelvingColor);
        }

        private static string GetChainProduct() {
            return "CHH35B19";
        }

        /// <summary>
        /// noCharge requests no charge, but new carriages are always billed Normal.
        /// </summary>
        private MaterialEnum GetCharging(bool noCharge) {
            // Example: the mechanism line passes true, so an old carriage gets NoCharge and a new
            // one gets Normal.
            if(!noCharge) return MaterialEnum.Normal;
            return NewCarriage ? MaterialEnum.Normal : MaterialEnum.NoCharge;
        }

        /// <summary>
        /// Swivel shares the BlackProw handle codes.
        /// </summary>
        private string GetHandleProduct() {
            switch(Handle) {
            case HandleEnum.Swivel: return GetHandleProductBlackProw();
            case HandleEnum.BlackProw: return GetHandleProductBlackProw();
            case HandleEnum.SafeCrank: return GetHandleProductSafeCrank();
            default: return "";
            }
        }

        private string GetHandleProductBlackProw() {
            switch(Size) {
            case SizeEnum.Short: return Wood ? "00.620.092.02" : "00.620.092.01";
            case SizeEnum.Normal: return Wood ? "00.620.090.02" : "00.620.090.01";
            default: return "";
            }
        }

        private string GetHandleProductSafeCrank() {
            switch(Size) {
            case SizeEnum.Short: return "00.620.190.01";
            // The normal-size SafeCrank handle code is looked up from HandleColor through
            // HandleSafeCrank, and Wood is not consulted.
            case SizeEnum.Normal: return HandleSafeCrank.GetProductFromColor(HandleColor);
            default: return "";
            }
        }

        private IEnumerable<string> GetLockPinProducts() {
            List<string> products = new List<string> ();
            if(LockPin) products.Add("00.620.031.01X");
            return products;
        }

        private string GetMechanismProduct() {
            switch(Shelving) {
            case ShelvingEnum.Galrotor: return GetMechanismProductsGalrotor();
            // No shelving falls back to the SmartShelf mechanism codes.
            case ShelvingEnum.None: return GetMechanismProductsSmartShelf();
            case ShelvingEnum.SmartShelf: return GetMechanismProductsSmartShelf();
            default: return "";
            }
        }

        private string GetMechanismProductsGalrotor() {
            switch(Handle) {
            // Galrotor codes depend only on the handle family and Wood, not on Width, BackToBack
            // or carriage age.
            case HandleEnum.Swivel: return Wood ? "00.620.028.01W" : "00.620.028.01";
            case HandleEnum.BlackProw: return Wood ? "00.620.028.01W" : "00.620.028.01";
            case HandleEnum.SafeCrank: return Wood ? "00.620.028.02W" : "00.620.028.02";
            default: return "";
            }
        }

        private string GetMechanismProductsSmartShelf() {
            switch(Handle) {
            case HandleEnum.Swivel: return GetMechanismProductsSmartShelfBlackProw();
            case HandleEnum.BlackProw: return GetMechanismProductsSmartShelfBlackProw();
            case HandleEnum.SafeCrank: return GetMechanismProductsSmartShelfSafeCrank();
            default: return "";
            }
        }

        private string GetMechanismProductsSmartShelfBlackProw() {
            if(NewCarriage) {
                if(BackToBack)
                    return Wood ? "00.620.097.01" : "00.620.072.01";
                return Wood ? String.Format("00.620.098.{0:00}", Width) : String.Format("00.620.073.{0:00}", Width);
            }
            if(BackToBack) 
                return Wood ? "00.620.086.01" : "00.620.071.01";
            return Wood ? String.Format("00.620.074.{0:00}", Width) : String.Format("00.620.070.{0:00}", Width);
        }

        private string GetMechanismProductsSmartShelfSafeCrank() {
            if(NewCarriage) {
                if(BackToBack)
                    return Wood ? "00.620.182.02" : "00.620.182.01";
                // New SafeCrank carriages have their own code family, unlike the old-carriage case
                // below.
                return Wood ? String.Format("00.620.184.{0:00}", Width) : String.Format("00.620.183.{0:00}", Width);
            }
            // Old carriages use the same codes as the BlackProw variant regardless of handle.
            if(BackToBack) 
                return Wood ? "00.620.086.01" : "00.620.071.01";
            return Wood ? String.Format("00.620.074.{0:00}", Width) : String.Format("00.620.070.{0:00}", Width);
        }

        /// <summary>
        /// Swivel and BlackProw resolve to the same product codes in every lookup in this class;
        /// only SafeCrank differs.
        /// </summary>
        public enum HandleEnum {
            Swivel,
            BlackProw,
            SafeCrank,
        }

        public enum ShelvingEnum {
            None,
            Galrotor,
            SmartShelf,
        }

        /// <summary>
        /// Size is read only when choosing the handle product code.
        /// </summary>
        public enum SizeEnum {
            Short,
            Normal,
        }
    }
}
