/*
 * Binds a product definition, found by name in the library, to a set of property values written as
 * script expressions. Every drawing and quote method runs inside Process. Process saves the engine
 * scope, makes this instance the static Current, loads its properties as variables and runs the
 * definition's operations, then undoes all of that. Inside, the definition's own view is drawn
 * first, then each child component, which opens its own nested ProductRef the same way.
 * SetProperty only changes properties that already exist; InitializeDefaultProperties creates
 * them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Helpers;
using Tortatia.MoDesigner.Scripting;
using Newtonsoft.Json;

namespace Tortatia.MoDesigner.Products
{
    public class ProductRef
    {
        /// <summary>
        /// Set to the product being processed and restored afterward, so nested products see the
        /// innermost one.
        /// </summary>
        public static ProductRef Current;

        public string Name { get; set; }

        public string ProductName { get; set; }

        [JsonIgnore]
        public ProductDef Definition => Library.Current.GetProduct(ProductName);

        public List<PropertyRef> Properties { get; set; }

        public ProductRef()
        {
            Properties = new List<PropertyRef>();
        }

        public void DrawFront(IDrawer2D drawer)
        {
            if (Definition == null) return;

            Process(() =>
            {
                Definition.Front.Draw(drawer, this);
                // A custom drawing replaces the component views instead of adding to them.
                if (IsCustom(Definition.Front))
                    return;
                foreach (var component in Definition.Components)
                {
                    component.DrawFront(drawer);
                }
            });
        }

        public void Calculate(Quote quote)
        {
            if (Definition == null) return;

            Process(() =>
            {
                // The product's own quote lines are added before those of its components.
                Definition.Calculate(quote, this);
                foreach (var component in Definition.Components)
                {
                    component.Calculate(quote);
                }
            });
        }

        public void DrawSide(IDrawer2D drawer)
        {
            if (Definition == null) return;

            Process(() =>
            {
                Definition.Side.Draw(drawer, this);
                if (IsCustom(Definition.Side))
                    return;
                foreach (var component in Definition.Components)
                {
                    component.DrawSide(drawer);
                }
            });
        }

        public void DrawElevation(IDrawer2D drawer)
        {
            if (Definition == null) return;

            Process(() =>
            {
                Definition.Elevation.Draw(drawer, this);
                if (IsCustom(Definition.Elevation))
                    return;
                foreach (var component in Definition.Components)
                {
                    component.DrawSide(drawer);
                }
            });
        }

        public void DrawTop(IDrawer2D drawer)
        {
            if (Definition == null) return;

            Process(() =>
            {
                Definition.Top.Draw(drawer, this);
                if (IsCustom(Definition.Top))
                    return;
                foreach (var component in Definition.Components)
                {
                    component.DrawTop(drawer);
                }
            });
        }

        public void DrawIsometric(IDrawer2D drawer)
        {
            if (Definition == null) return;

            Process(() =>
            {
                Definition.Isometric.Draw(drawer, this);
                if (IsCustom(Definition.Isometric))
                    return;
                foreach (var component in Definition.Components)
                {
                    component.DrawIsometric(drawer);
                }
            });
        }

        public void DrawThreeD(IDrawer3D drawer)
        {
            if (Definition == null) return;

            Process(() =>
            {
                Definition.ThreeD.Draw(drawer, this);
                // The 3D view has no custom check; components are always drawn after the
                // definition's 3D drawing.
                foreach (var component in Definition.Components)
                {
                    component.DrawThreeD(drawer, this);
                }
            });
        }

        public void InitializeDefaultProperties()
        {
            if (Definition == null) return;

            foreach (var propertyDef in Definition.Properties)
            {
                // Existing values win. Only names the instance lacks get the definition's default
                // text, so running this twice adds nothing.
                if (Properties.FirstOrDefault(x => x.Name == propertyDef.Name) == null)
                {
                    Properties.Add(new PropertyRef { Name = propertyDef.Name, Value = propertyDef.DefaultValue, Index = propertyDef.Index });
                }
            }
        }

        public void InitializeVariables()
        {
            // Property variables are set before the operations run, so each operation can read
            // them. Operations run in list order.
            Properties.InitializeVariables();
            foreach (var op in Definition.Operations)
                op.Action();
        }

        public object GetProperty(string name)
        {
            var propertyRef = GetPropertyRef(name);
            // Returns the raw expression text, or null for an unknown name.
            return propertyRef?.Value;
        }

        public T EvaluateProperty<T>(string name)
        {
            var value = GetProperty(name);
            // The stored text is evaluated now in the current scope, so a value like "Width * 2"
            // yields a number.
            return EngineContext.Current.Evaluate<T>($"{value}");
        }

        public void SetProperty(string name, double value)
        {
            var propertyRef = GetPropertyRef(name);
            if (propertyRef == null) return;
            // Stored with an invariant dot and one or two decimals: 3 becomes "3.0" and 2.456
            // becomes "2.46".
            propertyRef.Value = value.ToString("0.0#", CultureInfo.InvariantCulture);
        }

        public void SetProperty(string name, string value)
        {
            var propertyRef = GetPropertyRef(name);
            if (propertyRef == null) return;

            // Stored as is and later evaluated as script, so plain text needs the quotes that
            // AddPropertyDef gives string defaults.
            propertyRef.Value = value;
        }

        public void SetProperty(string name, bool value)
        {
            var propertyRef = GetPropertyRef(name);
            if (propertyRef == null) return;
            propertyRef.Value = value ? "true" : "false";
        }

        public void SetPropertyObject(string name, object value)
        {
            var propertyRef = GetPropertyRef(name);
            if (propertyRef == null) return;
            // Uses current-culture formatting, unlike the double overload.
            propertyRef.Value = $"{value}";
        }

        public void SetPropertyChoice(string name, Choice choice)
        {
            // A null choice leaves the property unchanged.
            if (choice == null) return;
            SetPropertyObject(name, choice.Value);
        }

        /// <summary>
        /// Runs an action inside a saved script scope with this product's variables loaded. Current
        /// and the engine scope are restored even when the action throws.
        /// </summary>
        public void Process(Action action)
        {
            EngineContext.Current.Save();
            // Save comes before the variables are set, so Restore discards them. The previous
            // Current is kept for nested calls made by components.
            var oldCurrent = Current;
            Current = this;
            try
            {
                InitializeVariables();

                if (action != null) action();
            }
            finally
            {
                Current = oldCurrent;
                EngineContext.Current.Restore();
            }
        }

        private static bool IsCustom(IDrawing2D drawing)
        {
            var drawing2D = drawing as Drawing2D;
            // Only a Drawing2D can be custom; any other IDrawing2D counts as not custom.
            return drawing2D != null && drawing2D.IsCustom;
        }

        private PropertyRef GetPropertyRef(string name)
        {
            return Properties.FirstOrDefault(x => x.Name == name);
        }
    }
}
