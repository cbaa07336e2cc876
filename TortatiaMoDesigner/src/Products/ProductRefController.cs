using Tortatia.MoDesigner.Scripting;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.MoDesigner.Products
{
    /// <summary>
    /// Keeps a cache of the choice list for each property, rebuilt from the product definition
    /// whenever a value changes.
    /// </summary>
    public class ProductRefController
    {
        public ProductRefController(ProductRef productRef)
        {
            ProductRef = productRef;
            ProductDef = Library.Current.GetProduct(productRef.ProductName);
            PropertyChoices = new Dictionary<string, IList<Choice>>();
            // Throws if the product name is not in Library.Current, because UpdateChoices reads
            // ProductDef.Properties.
            UpdateChoices();
        }

        private ProductDef ProductDef { get; }

        private ProductRef ProductRef { get; }

        public Dictionary<string, IList<Choice>> PropertyChoices { get; }

        /// <summary>
        /// Variables are initialized first so choice expressions evaluate against the current
        /// property values.
        /// </summary>
        public void UpdateChoices()
        {
            ProductRef.InitializeVariables();
            foreach (var productDefProperty in ProductDef.Properties)
            {
                UpdateChoice(productDefProperty.Name);
            }
        }

        public T GetValue<T>(string name)
        {
            var expression = string.Format("{0}", ProductRef.GetProperty(name));
            return EngineContext.Current.Evaluate<T>(expression);
        }

        public void SetValue(string name, string value)
        {
            // The value is stored quoted so it evaluates as a string literal, just like the values
            // Choice builds.
            ProductRef.SetProperty(name, $"\"{value}\"");
            UpdateChoices();
        }

        public IList<Choice> GetChoices(string name)
        {
            UpdateChoice(name);
            return PropertyChoices[name];
        }

        public IList<string> GetValues(string name)
        {
            return GetChoices(name).Select(x => EngineContext.Current.Evaluate<string>(x.Value)).ToList();
        }

        /// <summary>
        /// The cached list is cleared and refilled in place, so references already handed out see
        /// the new choices. An unknown name makes productDefProperty null and throws.
        /// </summary>
        public void UpdateChoice(string name)
        {
            if (!PropertyChoices.ContainsKey(name))
            {
                PropertyChoices[name] = new List<Choice>();
            }
            var productDefProperty = ProductDef.Properties.FirstOrDefault(x => x.Name == name);
            var target = PropertyChoices[name];
            target.Clear();

            foreach (var choice in productDefProperty.GetChoices())
            {
                target.Add(choice);
            }

        }
    }
}
