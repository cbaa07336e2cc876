/*
 * Base for a bindable value that carries a list of choices keyed by value, with events for changes
 * to the value, the choice list, visibility and the enabled state. Subclasses decide where Value
 * is stored and when Changed fires through InvokeChanged. Views read the current choice through
 * GetPropertyChoice or GetChoiceText and write back through SetValue(PropertyChoice), which maps a
 * choice object to its key.
 */
using System;
using System.Collections.Generic;
using Foundation;
using System.Linq;

namespace Utils.Data {
	public abstract class Property<T> {
		public delegate void ChangedHandler (Property<T> property);
		public delegate void ChoicesChangedHandler (Property<T> property);

		public Dictionary<T, PropertyChoice> Choices = new Dictionary<T, PropertyChoice> ();

		public event ChangedHandler Changed;

		public event ChoicesChangedHandler ChoicesChanged;

		public event Action VisibleChanged;

		public event Action EnableChanged;

		private bool enable = true;
		private bool visible = true;

		public abstract T Value { get; set; }

		public bool Enable {
			get {
				return enable;
			}
			// EnableChanged is raised on every assignment, even when the value is unchanged;
			// Visible works the same way.
			set {
				enable = value;
				if (EnableChanged != null) EnableChanged ();
			}
		}

		public bool Visible {
			get {
				return visible;
			}
			set {
				visible = value;
				if (VisibleChanged != null) VisibleChanged ();
			}
		}

		public void Add (T key, string text) {
			Choices.Add (key, new PropertyChoice (text));
		}

		public void Add (T key, PropertyChoice choice) {
			Choices.Add (key, choice);
		}

		/// <summary>
		/// Adds entries without raising ChoicesChanged, while SetChoices replaces the list and
		/// raises it. A key that is already present makes Dictionary.Add throw.
		/// </summary>
		public void Add (Dictionary<T, string> values) {
			foreach (T key in values.Keys) {
				Add (key, values[key]);
			}
		}

		public void Clear () {
			Choices.Clear ();
		}

		public string GetChoiceText () {
			var choice = GetPropertyChoice ();
			// With no matching choice, for example when the list is empty, a placeholder marker is
			// returned in place of text.
			if (choice == null)
				return "!!!";
			return choice.Text;
		}

		public T GetKey (PropertyChoice choice) {
			foreach (T key in Choices.Keys) {
				// Compares by reference, because PropertyChoice defines no equality. A choice
				// object that is not in the list gives default(T).
				if (Choices[key] == choice) return key;
			}
			return default(T);
		}

		public PropertyChoice GetPropertyChoice () {
			foreach (T key in Choices.Keys) {
				if (key.Equals (Value)) return Choices[key];
			}
			// When the current value is not among the choices, the first key becomes the value,
			// and then the lookup runs again, once: a value that does not take the key (an
			// inherited, filtered one) leaves no choice.
			if (Choices.Count > 0 && DefaultSelect ()) {
				foreach (T key in Choices.Keys) {
					if (key.Equals (Value)) return Choices[key];
				}
			}
			return null;
		}

		public void InvokeChanged () {
			if (Changed == null) return;
			Changed (this);
		}

		public void SetChoices (Dictionary<T, string> values) {
			Clear ();
			foreach (T key in values.Keys) {
				Add (key, values[key]);
			}
			UpdateChoices ();
		}

		public void SetChoices (Dictionary<T, PropertyChoice> values) {
			Clear ();
			foreach (T key in values.Keys) {
				Add (key, values[key]);
			}
			UpdateChoices ();
		}

		public void SetValue (PropertyChoice choice) {
			Value = GetKey (choice);
		}

		public void UpdateChoices () {
			if (ChoicesChanged == null) return;
			ChoicesChanged (this);
		}

		private bool DefaultSelect () {
			foreach (T key in Choices.Keys) {
				// Assigning Value can raise Changed, so GetPropertyChoice may change the value and
				// notify listeners even though it is a lookup.
				Value = key;
				return true;
			}
			return false;
		}

		public void ForceValidValue () {
			if (Choices.Count > 0) {
				// Example: with the choices 1, 2 and 3 and a value of 5, the value becomes the
				// first key the dictionary enumerates.
				if (!Choices.ContainsKey (Value)) {
					Value = Choices.FirstOrDefault ().Key;
				}
			}
		}
	}
}
