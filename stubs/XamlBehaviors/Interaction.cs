// Stand-in for Microsoft.Xaml.Behaviors.Wpf (see XamlBehaviors.csproj): the Interaction.Behaviors
// attached collection that XAML fills; each behaviour added is attached to the collection's owner.
using System.Collections.ObjectModel;
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
    public static class Interaction
    {
        // Registered under another name than "Behaviors", so that XAML reaches the collection
        // through GetBehaviors, which creates it on first use.
        private static readonly DependencyProperty CollectionProperty =
            DependencyProperty.RegisterAttached("BehaviorCollection", typeof(BehaviorCollection), typeof(Interaction));

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            var behaviors = (BehaviorCollection)obj.GetValue(CollectionProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection(obj);
                obj.SetValue(CollectionProperty, behaviors);
            }
            return behaviors;
        }
    }

    public class BehaviorCollection : Collection<Behavior>
    {
        public DependencyObject AssociatedObject { get; }

        internal BehaviorCollection(DependencyObject associatedObject)
        {
            AssociatedObject = associatedObject;
        }

        protected override void InsertItem(int index, Behavior item)
        {
            base.InsertItem(index, item);
            item.Attach(AssociatedObject);
        }

        protected override void SetItem(int index, Behavior item)
        {
            this[index].Detach();
            base.SetItem(index, item);
            item.Attach(AssociatedObject);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Detach();
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var item in this) item.Detach();
            base.ClearItems();
        }
    }
}
