// Stand-in for Microsoft.Xaml.Behaviors.Wpf (see XamlBehaviors.csproj): a behaviour attaches to one
// element, which it holds as AssociatedObject between OnAttached and OnDetaching.
using System;
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
    /// <summary>
    /// Unlike the library's Behavior, an Animatable implementing IAttachedObject, this stub derives
    /// from DependencyObject only.
    /// </summary>
    public abstract class Behavior : DependencyObject
    {
        private readonly Type _AssociatedType;

        protected Behavior(Type associatedType)
        {
            _AssociatedType = associatedType;
        }

        protected DependencyObject AssociatedObjectBase { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject == AssociatedObjectBase) return;
            if (AssociatedObjectBase != null)
                throw new InvalidOperationException("A behavior can be attached to one element only.");
            if (dependencyObject != null && !_AssociatedType.IsInstanceOfType(dependencyObject))
                throw new InvalidOperationException(GetType().Name + " cannot be attached to " + dependencyObject.GetType().Name + ".");
            AssociatedObjectBase = dependencyObject;
            if (dependencyObject != null) OnAttached();
        }

        public void Detach()
        {
            if (AssociatedObjectBase == null) return;
            OnDetaching();
            AssociatedObjectBase = null;
        }

        protected virtual void OnAttached() { }

        protected virtual void OnDetaching() { }
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected Behavior() : base(typeof(T)) { }

        protected T AssociatedObject => (T)AssociatedObjectBase;
    }
}
