/*
 * Defines a product type: its properties, operations, child components, quote line templates, and
 * six named drawings that the constructor creates empty. Calculate turns the templates into quote
 * lines. Each template whose condition is true in the current script scope has the
 * {expression:format} placeholders in its product text replaced by evaluated, formatted numbers,
 * and the resulting line is added to the quote.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Helpers;
using Tortatia.MoDesigner.Scripting;

namespace Tortatia.MoDesigner.Products
{
    public class ProductDef
    {
        public ProductDef()
        {
            Properties = new List<PropertyDef>();
            Operations = new List<IOperation>();
            Components = new List<IComponent>();
            QuoteLines = new List<QuoteLineRef>();
            Front = new Drawing2D { Name = "Front" };
            Side = new Drawing2D { Name = "Side" };
            Top = new Drawing2D { Name = "Top" };
            Elevation = new Drawing2D { Name = "Elevation" };
            Isometric = new Drawing2D { Name = "Isometric" };
            ThreeD = new Drawing3D { Name = "3D" };
        }

        public string Name { get; set; }

        public string Title { get; set; }

        public List<PropertyDef> Properties { get; set; }

        public List<IComponent> Components { get; set; }

        public List<IOperation> Operations { get; }

        public List<QuoteLineRef> QuoteLines { get; set; }

        public Drawing2D Front { get; set; }

        public Drawing2D Top { get; set; }

        public Drawing2D Side { get; set; }

        public Drawing2D Elevation { get; set; }

        public Drawing2D Isometric { get; set; }

        public Drawing3D ThreeD { get; set; }

        /// <summary>
        /// Adds a property whose default is value written as a script literal: a string is quoted,
        /// so "Closed" evaluates back to Closed, and numbers use a dot.
        /// </summary>
        public PropertyDef AddPropertyDef<T>(string name, T value)
        {
            var propertyDef = new PropertyDef { Name = name };
            // Type patterns choose the script literal form. A null value matches none of them and
            // falls to default, where Convert.ToString gives an empty default typed as Number.
            switch (value)
            {
                case string text:
                    propertyDef.DefaultValue = $"\"{text}\"";
                    propertyDef.PropertyType = PropertyType.String;
                    break;
                case bool flag:
                    propertyDef.DefaultValue = flag ? "true" : "false";
                    propertyDef.PropertyType = PropertyType.Boolean;
                    break;
                case int integer:
                    propertyDef.DefaultValue = integer.ToString(CultureInfo.InvariantCulture);
                    propertyDef.PropertyType = PropertyType.Integer;
                    break;
                default:
                    // Any other value, such as a double 2.5, becomes "2.5" with an invariant dot
                    // and type Number.
                    propertyDef.DefaultValue = Convert.ToString(value, CultureInfo.InvariantCulture);
                    propertyDef.PropertyType = PropertyType.Number;
                    break;
            }
            Properties.Add(propertyDef);
            return propertyDef;
        }

        public virtual void Calculate(Quote quote, ProductRef productRef)
        {
            foreach (var quoteLineRef in QuoteLines)
            {
                // Conditions are evaluated against whatever variables are in scope;
                // ProductRef.Calculate sets these up before calling here.
                if (EngineContext.Current.Evaluate<bool>(quoteLineRef.Condition))
                    Calculate(quote, quoteLineRef);
            }
        }

        private static void Calculate(Quote quote, QuoteLineRef quoteLineRef)
        {
            var arglist = new List<double>();
            // Matches placeholders like "{Width / 10:000}". The expression part allows word
            // characters, arithmetic signs, digits, dots and spaces; the format part allows
            // letters, digits and underscores.
            var pattern = new System.Text.RegularExpressions.Regex("(?<param>{(?<name>[\\w\\+\\-\\*\\/\\d\\. ]*):(?<format>\\w*)})");
            var quantity = EngineContext.Current.Evaluate<int>(quoteLineRef.Quantity);
            var product = quoteLineRef.Product;
            foreach (System.Text.RegularExpressions.Match match in pattern.Matches(quoteLineRef.Product))
            {
                var expression = match.Groups["name"].Value;
                var format = match.Groups["format"].Value;
                // Each expression is evaluated now and stored by position, and its placeholder is
                // rewritten as "{index:format}" for string.Format. With Width = 450, "Panel {Width
                // / 10:000}" becomes "Panel {0:000}" with argument 45, which formats as "045".
                arglist.Add(expression.DoubleValue());
                // Replace swaps every identical occurrence, so a repeated placeholder is fully
                // rewritten on its first match.
                product = product.Replace(match.Value, "{" + $"{arglist.Count - 1}:{format}" + "}");
            }
            var formattedProduct = ProductHelper.Format(product, arglist.Cast<object>().ToArray());
            // Quantity and color are also script expressions, evaluated in the same scope.
            quote.Lines.Add(new QuoteLine() { Quantity = quantity, Product = formattedProduct, Color = quoteLineRef.Color.StringValue() });
        }
    }
}
