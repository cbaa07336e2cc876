/*
 * Owns a CustomOption<T> and reads its value. GetProperty wraps a fresh CustomOptionProperty on
 * each call and returns only its reflected default-value property.
 */
using Utils.Core;

namespace Utils.Data {
	public class OptionProperty<T> {
		public CustomOption<T> Option;

		public T Value {
			get {
				return Option.Value;
			}
		}

		public OptionProperty () {
			Option = new CustomOption<T> ();
		}

		public OptionProperty (T defaultValue) {
			Option = new CustomOption<T> (defaultValue);
		}

		public Property<T> GetProperty () {
			return new CustomOptionProperty<T> (Option).DefaultValue;
		}

		public void SetParent (OptionProperty<T> parent) {
			Option.SetParent (parent.Option);
		}
	}
}
