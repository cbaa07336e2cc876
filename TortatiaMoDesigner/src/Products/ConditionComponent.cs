using System.Collections.Generic;
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Scripting;
using Newtonsoft.Json;

namespace Tortatia.MoDesigner.Products
{
    /// <summary>
    /// A component that forwards every call to its children only when Condition evaluates to true.
    /// </summary>
    public class ConditionComponent : List<IComponent>, IComponent
    {
        public string Name { get; set; }

        public List<PropertyRef> Properties { get; set; }

        /// <summary>
        /// Defaults to "0" in the constructor and is set by the definition that builds the
        /// component; each call evaluates it and converts it to bool before any child is reached.
        /// </summary>
        public string Condition { get; set; }

        public ConditionComponent()
        {
            Condition = "0";
            Properties = new List<PropertyRef>();
        }

        public void DrawFront(IDrawer2D drawer)
        {
            var condition = EngineContext.Current.Evaluate<bool>(Condition);
            if (!condition)
            {
                return;
            }

            foreach (var component in this)
            {
                component.DrawFront(drawer);
            }
        }

        public void DrawTop(IDrawer2D drawer)
        {
            var condition = EngineContext.Current.Evaluate<bool>(Condition);
            if (!condition)
            {
                return;
            }

            foreach (var component in this)
            {
                component.DrawTop(drawer);
            }
        }

        public void DrawIsometric(IDrawer2D drawer)
        {
            var condition = EngineContext.Current.Evaluate<bool>(Condition);
            if (!condition)
            {
                return;
            }

            foreach (var component in this)
            {
                component.DrawIsometric(drawer);
            }
        }

        public void DrawThreeD(IDrawer3D drawer, ProductRef productRef)
        {
            var condition = EngineContext.Current.Evaluate<bool>(Condition);
            if (!condition)
            {
                return;
            }

            foreach (var component in this)
            {
                component.DrawThreeD(drawer, productRef);
            }
        }

        /// <summary>
        /// Calculation follows the same gate as drawing, so hidden children add nothing to the
        /// quote.
        /// </summary>
        public void Calculate(Quote quote)
        {
            var condition = EngineContext.Current.Evaluate<bool>(Condition);
            if (!condition)
            {
                return;
            }

            foreach (var component in this)
            {
                component.Calculate(quote);
            }
        }

        public void DrawSide(IDrawer2D drawer)
        {
            var condition = EngineContext.Current.Evaluate<bool>(Condition);
            if (!condition)
            {
                return;
            }

            foreach (var component in this)
            {
                component.DrawSide(drawer);
            }
        }
        public override string ToString()
        {
            return "Condition - " + Name;
        }
    }
}
