/*
 * Binds a Property<T> to a named public field or property of another object through reflection.
 * Reads and writes go to that object every time, and nothing is cached here. An assignment is
 * skipped when the current value is non-null and equal to the new one.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Utils.Data {
	public class FieldProperty<T> : Property<T> {
		private readonly object AnObject;
		private readonly FieldInfo FieldInfo;
		private readonly PropertyInfo PropertyInfo;

		public override T Value {
			get {
				return GetValue ();
			}
			set {
				// A null current value never counts as equal, so assigning null over null still
				// writes and raises Changed.
				if (Value != null) if (Value.Equals (value)) return;
				SetValue (value);
				InvokeChanged ();
			}
		}

		public FieldProperty (object anObject, string name) {
			AnObject = anObject;
			FieldInfo = anObject.GetType ().GetField (name);
			PropertyInfo = anObject.GetType ().GetProperty (name);
			// GetField and GetProperty with no binding flags find only public members.
			if (FieldInfo == null && PropertyInfo == null) {
				throw new Exception ("Unable to acces field `" + name + "` of class `" + anObject.GetType ().Name + "`");
			}
		}

		public static FieldProperty<T> Create (object anObject, string name) {
			return new FieldProperty<T> (anObject, name);
		}

		private T GetFieldValue () {
			return (T)FieldInfo.GetValue (AnObject);
		}

		private T GetPropertyValue () {
			return (T)PropertyInfo.GetValue (AnObject, null);
		}

		private T GetValue () {
			try {
				if (FieldInfo != null) return GetFieldValue ();
				if (PropertyInfo != null) return GetPropertyValue ();
			} catch (Exception e) {
				MessageBox.Show (e.ToString ());
			}
			return default(T);
		}

		private void SetFieldValue (T value) {
			FieldInfo.SetValue (AnObject, value);
		}

		private void SetPropertyValue (T value) {
			PropertyInfo.SetValue (AnObject, value, null);
		}

		private void SetValue (T value) {
			if (FieldInfo != null) SetFieldValue (value);
			if (PropertyInfo != null) SetPropertyValue (value);
		}
	}
}
