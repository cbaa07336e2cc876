/*
 * Creates the Material objects that make up a bill of materials: comment lines, direct and master
 * products, catalog products looked up by code, items looked up by dimensions, and carriages built
 * by TelletraCarriageService. Lookups go through Factory.Create, and the product data they return
 * is copied field by field onto a new Material. GetMaterialType derives the type from the catalog
 * product, and UpdateMaterialType may then override it with the caller's choice. Instance is a
 * shared default with country "US" and language "EN".
 */
using System;
using Foundation;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney.Products;
using Products_Material = Tortatia.MoMoney.Products.Material;

namespace Tortatia.MoMoney
{
    public class MoMoneyService
    {
        public static readonly MoMoneyService Instance = new MoMoneyService();
        public string Country;
        public string Language;

        public MoMoneyService()
        {
            Country = "US";
            Language = "EN";
        }

        public MoMoneyService(string country, string language)
        {
            Country = country;
            Language = language;
        }

        /// <summary>
        /// Comment rows carry no product. MoMoneyRoomsData treats a comment with level 1 and a
        /// non-empty description as the start of a new room.
        /// </summary>
        public static Material CreateComment(int commentLevel, string description)
        {
            var material = new Material { SystemName = "", CommentLevel = commentLevel };
            material.SetDescription(description);
            return material;
        }

        /// <summary>
        /// Uses the given price and weight as they are, with no catalog lookup, and always yields a
        /// valid Normal material.
        /// </summary>
        public static Material CreateDirectProduct(int count, string product, string description, float price,
                                                   float weight)
        {
            var material = new Material
            {
                Count = count,
                Product = product,
                Invalid = false,
                Price = price,
                Weight = weight,
                MaterialType = Material.MaterialEnum.Normal
            };
            material.SetDescription(description);
            return material;
        }

        public static Material CreateItem(int count, string lookup, float height, float length, float depth, string color, string install, Material.MaterialEnum materialType)
        {
            return CreateItem(count, lookup, height, length, depth, color, install, materialType, null);
        }

        /// <summary>
        /// Builds a LookupCode from the code, dimensions and optional extra text, and asks Factory
        /// for the matching product. It then copies the product's data, with the description
        /// starting as the English one.
        /// </summary>
        public static Material CreateItem(int count, string lookup, float height, float length, float depth, string color, string install, Material.MaterialEnum materialType, string extra)
        {
            var mat = new Material();
            var product = Factory.Create(new LookupCode(lookup, height, length, depth, extra));
            mat.Generic = product.Generic;
            mat.Invalid = product.Invalid;
            mat.AnotherPricing = product.AnotherPricing;
            mat.ProductLine = product.Line;
            mat.Product2Id = product.Product2Id;
            mat.ProductType = product.ProductType;
            mat.Count = count;
            mat.Product = product.Product;
            mat.Description = product.DescriptionEN;
            mat.DescriptionEN = product.DescriptionEN;
            mat.DescriptionFR = product.DescriptionFR;
            mat.Discount = product.Discount;
            // This runs before UpdateMaterialType, so the catalog type is set first and a
            // requested Group or NoCharge then replaces it.
            mat.MaterialType = GetMaterialType(mat, product);
            mat.Price = product.Price;
            mat.PriceBeforeMultiplier = product.PriceBeforeMultiplier;
            mat.Weight = product.Weight;
            mat.Painted = product.Painted;
            mat.ColorListId = product.ColorListId;
            mat.DefaultColor = product.DefaultColor;
            mat.SteelSurcharge = product.SteelSurcharge;
            mat.SetLabel(product.Labels);
            mat.Color = color;
            mat.Time = product.Time;
            UpdateMaterialType(mat, materialType);
            return mat;
        }

        /// <summary>
        /// A master product is a Group with an empty product line, and no price or weight is set
        /// here.
        /// </summary>
        public static Material CreateMasterProduct(int count, string product, string description)
        {
            var material = new Material
            {
                Count = count,
                ProductLine = "",
                Product = product,
                Invalid = false,
                MaterialType = Material.MaterialEnum.Group
            };

            material.SetDescription(description);
            return material;
        }

        public static Material CreateTelletraCarriage(int count, string carriage, string shelving, float width,
                                                     float length, string firstSection, string sections,
                                                     bool isMetric,
                                                     bool isDoubleFace, bool isDualAccess, int motorsCount, bool hasRatchet, bool twoParts)
        {
            // All carriage parameters are passed to TelletraCarriageService, which builds the
            // Material.
            var service = new TelletraCarriageService(count, carriage, shelving, width, length, firstSection, sections,
                                                     isMetric, isDoubleFace, isDualAccess, motorsCount, hasRatchet, twoParts);
            return service.CreateMaterial();
        }

        public static Material CreateProduct(int count, string product, string install, string color, Material.MaterialEnum materialType)
        {
            // The catalog lookup runs first, and only the color and a Group or NoCharge type are
            // applied on top of it.
            var mat = CreateProduct(count, product);
            mat.Color = color;
            UpdateMaterialType(mat, materialType);
            return mat;
        }

        /// <summary>
        /// Only Group and NoCharge replace the type; any other value is ignored. For example,
        /// asking for Resell on a product whose catalog type is 0 leaves the material Normal.
        /// </summary>
        private static void UpdateMaterialType(Material material, Material.MaterialEnum materialType)
        {
            switch (materialType)
            {
                case Material.MaterialEnum.Group:
                    material.MaterialType = materialType;
                    break;
                case Material.MaterialEnum.NoCharge:
                    material.MaterialType = materialType;
                    break;
                default:
                    return;
            }
        }

        public static Material CreateProduct(int count, string product)
        {
            var mat = new Material { Count = count };
            // A null result is handled by the else branch, which builds a placeholder instead of
            // failing.
            var productMat = Factory.Create(product);

            if (productMat != null)
            {
                mat.Product = productMat.Product;
                mat.Price = productMat.Price;
                mat.PriceBeforeMultiplier = productMat.PriceBeforeMultiplier;
                mat.Weight = productMat.Weight;
                mat.Description = productMat.DescriptionEN;
                mat.DescriptionEN = productMat.DescriptionEN;
                mat.DescriptionFR = productMat.DescriptionFR;
                mat.Invalid = productMat.Invalid;
                mat.Generic = productMat.Generic;
                mat.AnotherPricing = productMat.AnotherPricing;
                mat.ProductLine = productMat.Line;
                mat.Product2Id = productMat.Product2Id;
                mat.ProductType = productMat.ProductType;
                mat.Discount = productMat.Discount;
                mat.Painted = productMat.Painted;
                mat.ColorListId = productMat.ColorListId;
                mat.DefaultColor = productMat.DefaultColor;
                mat.SteelSurcharge = productMat.SteelSurcharge;
                mat.Time = productMat.Time;
                mat.LockedCode = productMat.LockedCode;
                mat.SetLabel(productMat.Labels);
                mat.MaterialType = GetMaterialType(mat, productMat);
            }
            else
            {
                // The placeholder keeps the requested code with an ": Invalid" suffix, has zero
                // price and weight, and is flagged Invalid. Its type is not set here.
                mat.Product = product + ": Invalid";
                mat.Price = 0;
                mat.Weight = 0;
                mat.Description = "Unknown Product";
                mat.DescriptionEN = "Unknown Product";
                mat.DescriptionFR = "Produit inconnu";
                mat.Invalid = true;
            }
            return mat;
        }

        private static Material.MaterialEnum GetMaterialType(Material material, Products_Material productMaterial)
        {
            // A material already marked as Group keeps that type, whatever the catalog says.
            if (material.MaterialType == Material.MaterialEnum.Group)
            {
                return material.MaterialType;
            }

            // Catalog type 0 maps to Normal, 1 to Resell and 2 to UpCharge; any other value falls
            // back to Normal.
            switch (productMaterial.Type)
            {
                case 0:
                    return Material.MaterialEnum.Normal;
                case 1:
                    return Material.MaterialEnum.Resell;
                case 2:
                    return Material.MaterialEnum.UpCharge;
                default:
                    return Material.MaterialEnum.Normal;
            }
        }
    }
}
