/*
 * Keeps the value in its own field and raises Changed on every assignment, even an equal one. An
 * initial value passed to the constructor raises nothing.
 */
namespace Utils.Data {
	public class VariableProperty<T> : Property<T> {
		private T m_Value;

		public override T Value {
			get {
				return m_Value;
			}
			set {
				m_Value = value;
				InvokeChanged ();
			}
		}

		public VariableProperty () {
		}

		public VariableProperty (T value) {
			m_Value = value;
		}
	}
}
