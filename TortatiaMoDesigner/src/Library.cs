using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Products;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Tortatia.MoDesigner
{
    /// <summary>
    /// Holds the material, product and named-choice definitions; lookups match by name and return
    /// the first entry with that name.
    /// </summary>
    public class Library
    {
        public Library()
        {
            EnvironmentTexture = new Texture
            {
                Name = "Environment Texture"
            };
            
            NamedChoices = new List<NamedChoice>();
            ProductDefs = new List<ProductDef>();
            Materials = new List<MaterialDef>();
        }

        public static string Directory = "";
        /// <summary>
        /// Shared instance used by the product and scripting code, so definitions loaded here are
        /// what every lookup sees.
        /// </summary>
        public static Library Current = new Library();

        public List<MaterialDef> Materials { get; }
        public List<ProductDef> ProductDefs { get; }
        public List<NamedChoice> NamedChoices { get; }
        public Texture EnvironmentTexture { get; }

        public static ProductRef CreateProduct(string productName)
        {
            return new ProductRef
            {
                ProductName = productName,
            };
        }

        public ProductDef GetProduct(string productName)
        {
            return ProductDefs.FirstOrDefault(x => x.Name == productName);
        }

        public MaterialDef GetMaterial(string name)
        {
            return Materials.FirstOrDefault(x => x.Name == name);
        }

        public NamedChoice GetNamedChoice(string name)
        {
            return NamedChoices.FirstOrDefault(x => x.Name == name);
        }

        /// <summary>
        /// Appends to an existing choice list with the same name instead of replacing it, so
        /// repeated calls accumulate choices.
        /// </summary>
        public void AppendNamedChoices(string name, Choice[] choices)
        {
            GetOrCreateNamedChoice(name).Choices.AddRange(choices);
        }

        /// <summary>
        /// Keeps names unique within NamedChoices by reusing the first match before adding a new
        /// entry.
        /// </summary>
        private NamedChoice GetOrCreateNamedChoice(string name)
        {
            var namedChoice = GetNamedChoice(name);
            if (namedChoice != null)
                return namedChoice;
            namedChoice = new NamedChoice {Name = name};
            NamedChoices.Add(namedChoice);
            return namedChoice;
        }
    }
}
