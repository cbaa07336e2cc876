/*
 * Stores user defaults for a MoDraw freight address and for which drawing pages start selected, as
 * static properties that read and write RegistryService settings under the "MoDraw" section. Every
 * getter goes to the store on each call and every setter writes straight away, so nothing is
 * cached and a value just set is seen by the next read. Address fields live under the
 * "DefaultAddress" key and page flags under "DefaultSelectedPages", each stored by its own name.
 */
using System;
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    public class DefaultOptions
    {
        /// <summary>
        /// Address text fields read as an empty string when nothing is stored, and the source reads
        /// as Opportunity.
        /// </summary>
        public class FreightAddress
        {
            /// <summary>
            /// The members carry explicit values because DefaultSource stores the integer, not the
            /// name, so renumbering them changes what saved settings mean.
            /// </summary>
            public enum AddressSource
            {
                Opportunity = 0,
                MoDraw = 1,
                Custom = 2,
            }

            public static AddressSource DefaultSource
            {
                // The enum is saved as its integer text, for example Custom as "2". A stored value
                // that is not an integer makes Int32.Parse throw, and an integer outside 0 to 2 is
                // cast to an AddressSource with no name.
                get { return (AddressSource)Int32.Parse(FreightAddress.GetValue("DefaultSource", ((int)AddressSource.Opportunity).ToString())); }
                set { FreightAddress.SetValue("DefaultSource", ((int)value).ToString()); }
            }

            public static String Address
            {
                get { return FreightAddress.GetValue("Address"); }
                set { FreightAddress.SetValue("Address", value); }
            }

            public static String Zip
            {
                get { return FreightAddress.GetValue("Zip"); }
                set { FreightAddress.SetValue("Zip", value); }
            }

            public static String City
            {
                get { return FreightAddress.GetValue("City"); }
                set { FreightAddress.SetValue("City", value); }
            }
            public static String State
            {
                get {  return FreightAddress.GetValue("State"); }
                set { FreightAddress.SetValue("State", value); }
            }

            public static String Country
            {
                get { return FreightAddress.GetValue("Country"); }
                set { FreightAddress.SetValue("Country", value); }
            }

            private static String GetValue(String name)
            {
                // Passes an empty string as the fallback for address fields that have no stored
                // value.
                return GetValue(name, "");
            }

            private static String GetValue(String name, String defaultValue)
            {
                return RegistryService.GetSetting("MoDraw", "DefaultAddress", name, defaultValue);
            }

            private static void SetValue(String name, String value)
            {
                RegistryService.SaveSetting("MoDraw", "DefaultAddress", name, value);
            }
        }

        /// <summary>
        /// Every page defaults to selected when no value is stored, except FrontView, which
        /// defaults to false.
        /// </summary>
        public class SelectedPages
        {
            public static Boolean RoomView
            {
                get { return SelectedPages.GetValue("RoomView", true); }
                set { SelectedPages.SetValue("RoomView", value); }
            }

            public static Boolean GeneralView
            {
                get { return SelectedPages.GetValue("GeneralView", true); }
                set { SelectedPages.SetValue("GeneralView", value); }
            }

            public static Boolean ElevationView
            {
                get { return SelectedPages.GetValue("ElevationView", true); }
                set { SelectedPages.SetValue("ElevationView", value); }
            }

            public static Boolean RailsView
            {
                get { return SelectedPages.GetValue("RailsView", true); }
                set { SelectedPages.SetValue("RailsView", value); }
            }

            public static Boolean WoodFloorView
            {
                get { return SelectedPages.GetValue("WoodFloorView", true); }
                set { SelectedPages.SetValue("WoodFloorView", value); }
            }

            public static Boolean FrontView
            {
                get { return SelectedPages.GetValue("FrontView", false); }
                set { SelectedPages.SetValue("FrontView", value); }
            }

            public static Boolean IsometricView
            {
                get { return SelectedPages.GetValue("IsometricView", true); }
                set { SelectedPages.SetValue("IsometricView", value); }
            }

            private static Boolean GetValue(String name, Boolean defaultValue)
            {
                 // Unlike the address fields, these flags go through the Boolean overloads of
                 // GetSetting and SaveSetting, so no parsing happens here.
                 return RegistryService.GetSetting("MoDraw", "DefaultSelectedPages", name, defaultValue);
            }

            private static void SetValue(String name, Boolean value)
            {
                RegistryService.SaveSetting("MoDraw", "DefaultSelectedPages", name, value);
            }
        }
    }
}
