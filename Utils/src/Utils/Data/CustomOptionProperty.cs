/*
 * Exposes a CustomOption<T> as three reflected properties over its Custom, Value and ReelValue
 * members: a flag, a default and a custom value. The effective value is the custom one while the
 * flag is set and the default otherwise. SetParent makes each change in a parent's three
 * properties copy the parent's effective value into this object's default.
 */
using Foundation;
using Utils.Core;

namespace Utils.Data {
	public class CustomOptionProperty<T> {
		public readonly Property<bool> Custom;
		public Property<T> CustomValue;
		public Property<T> DefaultValue;

		public CustomOptionProperty (CustomOption<T> customOption) {
			Custom = FieldProperty<bool>.Create (customOption, "Custom");
			DefaultValue = FieldProperty<T>.Create (customOption, "Value");
			CustomValue = FieldProperty<T>.Create (customOption, "ReelValue");
		}

		public void Add (T key, string title) {
			DefaultValue.Add (key, title);
			CustomValue.Add (key, title);
		}

		public void Add (System.Collections.Generic.Dictionary<T, string> values) {
			DefaultValue.Add (values);
			CustomValue.Add (values);
		}

		private T GetValue () {
			if (Custom.Value) return CustomValue.Value;
			return DefaultValue.Value;
		}

		public void SetParent (CustomOptionProperty<T> parent) {
			// Nothing is copied at this call; the child follows only from the parent's next
			// change. Each call adds three more handlers.
			parent.Custom.Changed += delegate { UpdateFromParent (parent); };
			parent.DefaultValue.Changed += delegate { UpdateFromParent (parent); };
			parent.CustomValue.Changed += delegate { UpdateFromParent (parent); };
		}

		private void UpdateFromParent (CustomOptionProperty<T> parent) {
			DefaultValue.Value = parent.GetValue ();
			// This runs even when the setter found the value equal and raised nothing, so
			// listeners hear of every parent change.
			DefaultValue.InvokeChanged ();
		}

		public void SetCustomValue (T value) {
			Custom.Value = true;
			CustomValue.Value = value;
		}
	}
}
