/*
 * Turns product text, lookup codes and material templates into Material objects or product
 * strings. It does this by asking MoProduct for a matching Generic and letting that Generic build
 * the result. Product text that no Generic matches is tried against the V2 resolver; if that also
 * fails, it falls back to an invalid placeholder Material. The class also answers catalogue
 * questions from MoProductDB: wildcard searches over Generic formats, install times per unit rule
 * and numeric parameters. Initialize and ReInitialize forward to MoProduct, whose Generics the
 * other lookups read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

using Utils.Core;

namespace Tortatia.MoMoney.Products
{
    public class Factory
    {
        public const string UNKNOWN_PRODUCT_DESC_EN = "UNKNOWN PRODUCT";
        public const string UNKNOWN_PRODUCT_DESC_FR = "PRODUIT INCONNU";
        public const string NO_PRICE_AVAILABLE_EN = "NO PRICE AVAILABLE";
        public const string NO_PRICE_AVAILABLE_FR = "PRIX NON DISPONIBLE";

        public static Material Create(string product)
        {
            // The null test must come before Trim, which would throw on null; null and blank input
            // both end as an invalid placeholder that keeps the original text.
            if (product == null)
            {
                return CreateUnknownProduct(product);
            }

            if (String.IsNullOrEmpty(product.Trim()))
            {
                return CreateUnknownProduct(product);
            }

            // MoProduct's Generics are asked first, and the V2 resolver is tried only when none
            // claims the text, so text that both recognise is built by the Generic.
            Generic generic = MoProduct.FindGeneric(product);
            if (generic != null)
            {
                return generic.CreateMaterial(product);
            }
            else
            {
                Tortatia.Configurator.GenericV2 genericV2;
                Tortatia.Configurator.Inputs inputs;
                if (V2.GenericV2Resolver.TryFindByProductName(product, out genericV2, out inputs))
                {
                    return V2.GenericV2Resolver.BuildMaterial(genericV2, inputs, product);
                }
            }

            return CreateUnknownProduct(product);
        }

        public static Material Create(LookupCode LookupCode)
        {
            Generic generic = MoProduct.FindGenericFromCode(LookupCode.Code);
            if (generic != null)
            {
                return generic.CreateMaterial(LookupCode);
            }

            // An unmatched code yields an Invalid Material instead of null, with the code plus "
            // ???" as its product text.
            return CreateNotFoundProduct(LookupCode);
        }

        public static String Create(AbstractMaterial Material)
        {
            Generic generic = MoProduct.FindGenericFromFormat(Material.Format);
            if (generic != null)
            {
                // The lookup code is rebuilt with an empty code and the template's H, L, P and
                // Extra values, so the Generic found by format decides the product text; null
                // comes back when no Generic has this format or it builds nothing.
                var material = generic.CreateMaterial(new LookupCode("", Material.H, Material.L, Material.P, Material.Extra));
                if (material != null)
                {
                    return material.Product;
                }
                return null;
            }
            return null;
        }

        public static AbstractMaterial[] FindMaterials(String SearchExpression)
        {
            List<AbstractMaterial> materials = new List<AbstractMaterial>();
            // Only '*' is translated, into (.)* for any run of characters; the rest is used as
            // regex text, and the ^ and $ anchors force a whole-format match, e.g. "AB*" matches
            // "AB" and "AB12" but not "XAB".
            Regex regExp = new Regex("^" + SearchExpression.Replace("*", "(.)*") + "$");
            foreach (Generic generic in MoProduct.Generics)
            {
                if (regExp.Match(generic.GetFormat()).Success)
                {
                    AbstractMaterial material = new AbstractMaterial(generic.Code, generic.GetFormat(), generic.DescriptionEN, generic.DescriptionFR);
                    // HasH, HasL and HasP record which of the H, L and P keys the Generic's key
                    // dictionary contains.
                    material.HasH = generic.GetKeysDictionary().ContainsKey("H");
                    material.HasL = generic.GetKeysDictionary().ContainsKey("L");
                    material.HasP = generic.GetKeysDictionary().ContainsKey("P");
                    materials.Add(material);
                }
            }
            return materials.ToArray();
        }

        public static String FormatNewTelletraNumber(Single value)
        {
            return NewTelletraFormatter.FormatNewTelletraNumber(value);
        }

        public static Single GetInstallTime(String code, Single value)
        {
            // An install code missing from the table gives 0 rather than an error.
            MoProductDB.InstallDTO installDto = MoProductDB.Instance.GetInstall().FirstOrDefault(x => x.Install == code);
            if (installDto == null)
            {
                return 0;
            }

            // Each unit picks how Inst_h combines with value; units not listed here fall through
            // to the plain Inst_h, as "H" does.
            switch (installDto.UniteInst)
            {
                case "/H":
                    // Inst_h is taken as a rate here, so 4 gives 0.25.
                    return 1f / installDto.Inst_h;

                case "PH":
                    return value / installDto.Inst_h;

                case "P2H":
                    return value / installDto.Inst_h;

                case "H/9P":
                    // The int cast and integer division by 9 keep only whole groups of nine: if
                    // Fix returns 19, 19 / 9 is 2 and the result is 2 * Inst_h + InstBase.
                    return installDto.Inst_h * ((int)GenericService.Fix(value - 0.2f) / 9) + installDto.InstBase;

                case "H":
                    return installDto.Inst_h;

                case "M":
                    // An Inst_h of 30 gives 0.5 here.
                    return installDto.Inst_h / 60f;

                case "DEFAULT":
                    // DEFAULT ignores the record's figures and returns the fixed 99.
                    return 99f;

                default:
                    return installDto.Inst_h;

            }
        }

        public static Single GetParameter(String Name)
        {
            // The table is reloaded on every call, so each read sees current database values at
            // the cost of a reload.
            MoProductDB.Instance.ReloadTable("Parameters");
            DataRow[] parameters = MoProductDB.Instance.GetCopyLockedTable("Parameters").Select("Name = " + Utils.Database.SQLService.CreateString(Name));
            // The loop returns on its first row, so only the first match is used; no match gives
            // -1.
            for (int i = 0; i < parameters.Length; i++)
            {
                return Utility.GetSingle(parameters[i]["Value"]);
            }
            return -1.0f;
        }

        public static void Initialize()
        {
            MoProduct.Initialize();
        }

        public static void ReInitialize()
        {
            MoProduct.ReInitialize();
        }

        private static Material CreateNotFoundProduct(LookupCode LookupCode)
        {
            // The numeric and flag arguments are zero and false, and Invalid marks the result as
            // not found.
            return new Material(LookupCode.Code, LookupCode.Code + " ???", "PRODUCT NOT FOUND", "PRODUIT NON TROUVÉ", 0, 0, 0, false, false)
            {
                Invalid = true
            };
        }

        private static Material CreateUnknownProduct(string product)
        {
            return new Material
            {
                Product = product,
                DescriptionEN = UNKNOWN_PRODUCT_DESC_EN,
                DescriptionFR = UNKNOWN_PRODUCT_DESC_FR,
                Invalid = true
            };
        }
    }
}
