/*
 * Helpers that link designer products to the rest of the application. They decode texture bytes to
 * an Image, build a colour from a material's ambient component, and copy a product's calculated
 * quote lines into a BOM.
 */
using System;
using System.Drawing;
using System.IO;
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Products;
using Tortatia.MoMoney;
using ProductsNET;
using Quote = Tortatia.MoDesigner.Products.Quote;


namespace Tortatia.MoDesigner
{
    public static class MoDesignerExtension
    {
        /// <summary>
        /// Returns null when there is no content or when the bytes cannot be decoded as an image,
        /// because every exception is caught.
        /// </summary>
        public static Image GetImage(this Texture texture)
        {
            try
            {
                return texture.Content == null ? null : Image.FromStream(new MemoryStream(texture.Content));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A null material gives white. The three-argument FromArgb makes the result fully opaque.
        /// </summary>
        public static Color GetColor(this MaterialDef material)
        {
            if (material == null)
                return Color.White;
            var color = material.Ambient;
            return Color.FromArgb(ConvertColor(color.Red), ConvertColor(color.Green), ConvertColor(color.Blue));
        }

        /// <summary>
        /// The product fills a fresh Quote. Each line is then added to the BOM with its quantity,
        /// product and colour, and an empty string as the third argument.
        /// </summary>
        public static void Calculate(this ProductRef productRef, BOM quote)
        {
            var lines = new Quote();
            productRef.Calculate(lines);
            foreach (var line in lines.Lines)
                quote.AddProduct(line.Quantity, line.Product, "", line.Color);
        }

        /// <summary>
        /// Scales 0.0–1.0 to a byte by truncation, so 0.5 gives 127.
        /// </summary>
        private static byte ConvertColor(double color)
        {
            return (byte)(color * 255);
        }
    }
}
