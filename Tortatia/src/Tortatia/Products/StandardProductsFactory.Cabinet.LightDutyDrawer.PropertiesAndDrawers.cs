/*
 * Supplies the property definitions and the drawer array for a drawer cabinet as Action delegates,
 * each filling in a PropertyDef or ArrayComponent that the caller passes in. Property delegates
 * set name, default value, title, type and editability, and some add selectable choices through
 * Helper.Add. The drawer array delegate places copies of the "Cabinet.Drawer" product using string
 * expressions that name the cabinet properties Num10 and Num5, and passes Width, Depth and Color
 * to each drawer. The delegates capture nothing, so applying one keeps no state between calls.
 */
using System;
using Tortatia.MoDesigner.Products;

namespace Tortatia.Products
{
    internal static partial class StandardProductsFactory
    {
        public static Action<PropertyDef> Cabinet___Width___840626316aeb4de6a82225cb9f03e80c => propertyDef =>
        {
            propertyDef.Name = "Width";
            // The default "36" equals the first choice value below, so a new cabinet starts on a
            // listed width.
            propertyDef.DefaultValue = "36";
            propertyDef.Title = "Width";
            propertyDef.PropertyType = PropertyType.Number;
            propertyDef.Editable = true;

            Helper.Add(propertyDef.ChoiceSelector, choice =>
            {
                choice.Value = "36";
                choice.Description = "36\"";
            });

            Helper.Add(propertyDef.ChoiceSelector, choice =>
            {
                choice.Value = "42";
                choice.Description = "42\"";
            });

            Helper.Add(propertyDef.ChoiceSelector, choice =>
            {
                choice.Value = "48";
                choice.Description = "48\"";
            });
        };
        public static Action<PropertyDef> Cabinet___Depth___124a0f8fe8c342b2914bc32ceb00c803 => propertyDef =>
        {
            propertyDef.Name = "Depth";
            // Depth is editable but offers only the single choice "18", which is also the default.
            propertyDef.DefaultValue = "18";
            propertyDef.Title = "Depth";
            propertyDef.PropertyType = PropertyType.Number;
            propertyDef.Editable = true;

            Helper.Add(propertyDef.ChoiceSelector, choice =>
            {
                choice.Value = "18";
                choice.Description = "18\"";
            });
        };
        public static Action<PropertyDef> Cabinet___Height___84328a258236429f97144336f533d67c => propertyDef =>
        {
            propertyDef.Name = "Height";
            propertyDef.DefaultValue = "29";
            // Height has no title and is not editable, so it is fixed at "29" rather than picked
            // by the user.
            propertyDef.Title = null;
            propertyDef.PropertyType = PropertyType.Number;
            propertyDef.Editable = false;
        };
        /// <summary>
        /// Num10 and Num5 are not editable and both default to "1". The drawer array reads them by
        /// name in its Z and ArrayCount expressions.
        /// </summary>
        public static Action<PropertyDef> Cabinet___Num10___a72117cf2e0a46b6bc9fce963655dcaf => propertyDef =>
        {
            propertyDef.Name = "Num10";
            propertyDef.DefaultValue = "1";
            propertyDef.Title = null;
            propertyDef.PropertyType = PropertyType.Quantity;
            propertyDef.Editable = false;
        };
        public static Action<PropertyDef> Cabinet___Num5___8789deb365b24e619f0ea8edf329d013 => propertyDef =>
        {
            propertyDef.Name = "Num5";
            propertyDef.DefaultValue = "1";
            propertyDef.Title = null;
            propertyDef.PropertyType = PropertyType.Quantity;
            propertyDef.Editable = false;
        };
        public static Action<PropertyDef> Cabinet___Model___24399f192e944e228a2636858774e659 => propertyDef =>
        {
            propertyDef.Name = "Model";
            // The choice values run from "0" to "4" and the default "0" is the first of them. Each
            // description gives a drawer layout and an overall height.
            propertyDef.DefaultValue = "0";
            propertyDef.Title = "Configuration";
            propertyDef.PropertyType = PropertyType.Quantity;
            propertyDef.Editable = true;

            Helper.Add(propertyDef.ChoiceSelector, choice =>
            {
                choice.Value = "0";
                choice.Description = "1x10\", 3x5\" (29\"H)";
            });

            Helper.Add(propertyDef.ChoiceSelector, choice =>
            {
                choice.Value = "1";
                choice.Description = "5x5\" (29\"H)";
            });

            Helper.Add(propertyDef.ChoiceSelector, choice =>
            {
                choice.Value = "2";
                choice.Description = "1x10\", 4x5\" (34\"H)";
            });

            Helper.Add(propertyDef.ChoiceSelector, choice =>
            {
                choice.Value = "3";
                choice.Description = "6x5\" (34\"H)";
            });

            Helper.Add(propertyDef.ChoiceSelector, choice =>
            {
                choice.Value = "4";
                choice.Description = "1x10\", 5x5\" (39\"H)";
            });
        };
        public static Action<PropertyDef> Cabinet___Color___254c82b7e2184230806ae1845c9e92ad => propertyDef =>
        {
            propertyDef.Name = "Color";
            // Unlike the numeric defaults, this value carries its own quote characters inside the
            // string.
            propertyDef.DefaultValue = "\"101.006\"";
            propertyDef.Title = "Color";
            propertyDef.PropertyType = PropertyType.Color;
            propertyDef.Editable = true;

            // Choices come from a reference to the "StandardColors" list instead of being added
            // one by one with Helper.Add.
            propertyDef.AddChoice(new ReferenceChoice("StandardColors"));
        };
        public static Action<ArrayComponent> Arrays___9df83f71b3ce45fa93d5689668c1e7cd_Arrays___Drawers => (Drawers) =>
        {
            Drawers.Name = "Drawers";
            Drawers.ProductName = "Cabinet.Drawer";
            Drawers.X = "0";
            Drawers.Y = "0";
            // With Num10 = 1 this gives 0.5 + 1.75 + 0.125 + 10 = 12.375. With Num10 = 0 it gives
            // 2.375.
            Drawers.Z = "0.5 + 1.75 + 0.125 + (Num10 * 10)";
            Drawers.XRot = "0";
            Drawers.YRot = "0";
            Drawers.ZRot = "0";
            Drawers.Condition = "true";
            // The number of drawer copies is taken from Num5. OffsetZ of 5 matches the Height of 5
            // given to each drawer below.
            Drawers.ArrayCount = "Num5";
            Drawers.OffsetX = "0";
            Drawers.OffsetY = "0";
            Drawers.OffsetZ = "5";
            Drawers.PropertyName = null;

            // Width, Depth and Color each pass on the cabinet property of the same name, so a
            // drawer follows the cabinet's current setting.
            Helper.AddPropertyRef(Drawers.Properties, propertyRef =>
            {
                propertyRef.Name = "Width";
                propertyRef.Value = "Width";
            });

            Helper.AddPropertyRef(Drawers.Properties, propertyRef =>
            {
                propertyRef.Name = "Depth";
                propertyRef.Value = "Depth";
            });

            Helper.AddPropertyRef(Drawers.Properties, propertyRef =>
            {
                propertyRef.Name = "Height";
                // Height is the literal "5" rather than a property name, so every drawer gets the
                // same height whatever the cabinet height is.
                propertyRef.Value = "5";
            });

            Helper.AddPropertyRef(Drawers.Properties, propertyRef =>
            {
                propertyRef.Name = "Color";
                propertyRef.Value = "Color";
            });
        };
    }
}
