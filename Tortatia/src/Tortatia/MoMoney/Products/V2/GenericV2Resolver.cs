using System;
using System.Collections.Generic;
using System.IO;

using Serilog;

using Tortatia.Configurator;

namespace Tortatia.MoMoney.Products.V2
{
    /// <summary>
    /// Génériques V2 « fixes » chargés depuis le fichier projet du Tortatia Configurator
    /// (.configurator) — EXACTEMENT le même fichier que le Tortatia Configurator sait charger/sauver.
    /// Un résolveur local à Tortatia.MoMoney : aucun couplage à une instance du configurateur.
    /// </summary>
    public static class GenericV2Resolver
    {
        /// <summary>
        /// Instantané immuable des modèles et du script. La recharge remplace l'instantané
        /// en une seule affectation.
        /// </summary>
        private sealed class Snapshot
        {
            /// <summary>
            /// Empty model list and empty script, used both for a reset and for a failed first
            /// load.
            /// </summary>
            public static readonly Snapshot Empty = new Snapshot(new List<GenericV2>(), "");

            public IReadOnlyList<GenericV2> Generics { get; }
            public string Script { get; }

            public Snapshot(IReadOnlyList<GenericV2> generics, string script)
            {
                Generics = generics;
                Script = script;
            }
        }

        static readonly object Gate = new object();
        /// <summary>
        /// Volatile, so readers outside the lock see the new snapshot as one whole reference.
        /// </summary>
        static volatile Snapshot Current = Snapshot.Empty;

        public static bool Loaded { get; private set; }

        /// <summary>Charge (ou recharge) depuis un fichier .configurator.</summary>
        public static bool LoadFromFile(string path)
        {
            lock (Gate)
            {
                try
                {
                    if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
                    {
                        Log.Information("Configurator V2 : aucun fichier à charger ({Path}).", path ?? "(null)");
                        // GlobalFunctions est statique : un rechargement BLANC-sur-échec laisserait le
                        // script du fichier PRÉCÉDENT actif. On remet donc un état explicitement vide.
                        Apply(Snapshot.Empty);
                        // A missing file counts as a successful empty load.
                        Loaded = true;
                        return true;
                    }

                    var file = WorkspaceFile.Load(path);
                    // Construction complète aux variables locales, aucune mutation visible avant succès.
                    var next = new Snapshot(file.Generics ?? new List<GenericV2>(), file.GlobalScript ?? "");
                    // Apply runs only after the file has fully loaded, so a throwing load leaves
                    // the current snapshot in place.
                    Apply(next);
                    Loaded = true;
                    Log.Information("Configurator V2 : {Count} générique(s) chargé(s) depuis {Path}.",
                        next.Generics.Count, path);
                    return true;
                }
                catch (Exception ex)
                {
                    // Premier chargement raté → état vide, V2 désactivé.
                    // Rechargement raté → on GARDE la dernière config valide.
                    if (!Loaded)
                    {
                        Log.Warning(ex, "Configurator V2 : échec du chargement de {Path}; fallback V2 désactivé.", path);
                        Apply(Snapshot.Empty);
                        Loaded = true;
                    }
                    else
                        Log.Warning(ex, "Configurator V2 : échec du rechargement de {Path}; dernier état valide conservé.", path);
                    return false;
                }
            }
        }

        /// <summary>Efface les V2.</summary>
        public static void Reset()
        {
            lock (Gate)
            {
                Apply(Snapshot.Empty);
                // Loaded is cleared, so the next failed load resets to an empty state instead of
                // keeping the old one.
                Loaded = false;
            }
        }

        /// <summary>
        /// The script is set before the snapshot. Both writes happen under Gate.
        /// </summary>
        static void Apply(Snapshot snapshot)
        {
            GlobalFunctions.Script = snapshot.Script;
            Current = snapshot;
        }

        /// <summary>
        /// Teste la référence SKU contre TOUS les modèles V2 chargés. Si aucun ne matche → false.
        /// </summary>
        public static bool TryFindByProductName(string productName, out GenericV2 generic, out Inputs inputs)
        {
            inputs = default;
            if (!string.IsNullOrEmpty(productName))
            {
                // Reads Current once into the loop, so a reload during the scan does not change
                // the list being scanned.
                foreach (var g in Current.Generics)
                {
                    // The first model whose SKU parse succeeds wins, so the load order sets
                    // priority.
                    if (g.TryParseSku(productName, out inputs))
                    {
                        generic = g;
                        return true;
                    }
                }
            }
            // Both outputs are reset so that partial inputs from failed parse attempts are never
            // returned.
            generic = null;
            inputs = null;
            return false;
        }

        /// <summary>
        /// Construit le Matériel natif V2 d'un paramétrage. <paramref name="productName"/> permet de
        /// conserver la casse / le relevé de référence d'origine, qui fait partie du SKU retourné.
        /// </summary>
        public static Material BuildMaterial(GenericV2 generic, Inputs inputs, string productName = null)
        {
            string sku;
            string en;
            string fr;
            float price;
            float weight;
            List<ExpressionError> errors;
            // Errors from the SKU, description, price and weight expressions are captured and
            // logged, not thrown, so the item is still built.
            using (ExpressionDiagnostics.Capture(out errors))
            {
                sku = productName ?? generic.BuildSku(inputs);
                en = generic.BuildDescriptionEn(inputs);
                fr = generic.BuildDescriptionFr(inputs);
                price = generic.ComputePrice(inputs);
                weight = generic.ComputeWeight(inputs);

                foreach (var error in errors)
                    Log.Warning("Configurator V2 [{Code}] expression en erreur : {Error}", generic.Code, error.ToString());
            }

            return new Material
            {
                Product = sku,
                DescriptionEN = en,
                DescriptionFR = fr,
                Price = price,
                Weight = weight,
                Time = (float)(generic.InstallationTime / 60.0),
                SteelSurcharge = generic.SteelSurcharge,
                Painted = generic.IsPainted,
                Line = generic.ProductLine,
                Product2Id = generic.Product2Id,
                ProductType = generic.ProductType,
                LockedCode = true,
            };
        }
    }
}
