/*
 * Holds the state of one prompt that picks a value from a list of choices: its title, value,
 * choices, visibility and enablement. Each setter raises its change event only when the new value
 * differs from the old one. SetChoices links the choices to the value: when the current value is
 * not among the new choices, it moves Value onto the first choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Foundation
{
    /// <summary>
    /// Represents data from a dataview prompt.
    /// </summary>
    public class DataView<T>
    {
        /// <summary>
        /// Occurs when the data  changes
        /// </summary>
        public event ChangeHandler ValueChanged;
        public event ChangeHandler ChoicesChanged;
        public event ChangeHandler VisibleChanged;
        public event ChangeHandler EnabledChanged;

        /// <summary>
        /// The prompt title.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// The prompt value.
        /// </summary>
        protected T InternalValue;

        public T Value
        {
            get => InternalValue;
            set
            {
                if (Equals(InternalValue, value)) return;
                InternalValue = value;
                ValueChanged?.Invoke();
            }
        }
        
        protected bool InternalEnabled = true;
        public bool Visible
        {
            get => InternalVisible;
            set
            {
                if (Equals(InternalVisible, value)) return;
                InternalVisible = value;
                VisibleChanged?.Invoke();
            }
        }

        /// <summary>
        /// Hides the prompt when it has no choices and shows it otherwise; call it after SetChoices
        /// if visibility should follow the list.
        /// </summary>
        public void AutoVisibility()
        {
            Visible = Choices.Count > 0;
        }

        protected bool InternalVisible = true;

        public bool Enabled
        {
            get => InternalEnabled;
            set
            {
                if (Equals(InternalEnabled, value)) return;
                InternalEnabled = value;
               EnabledChanged?.Invoke();
            }
        }

        protected IList<IChoice> Choices = new List<IChoice>();

        /// <summary>
        /// Returns the stored list itself, so changes made through it raise no ChoicesChanged.
        /// </summary>
        public IList<IChoice> GetChoices()
        {
            return Choices;
        }

        /// <summary>
        /// ChoicesChanged is raised before Value is adjusted, so its handlers still see the old
        /// value.
        /// </summary>
        public void SetChoices(IList<IChoice> choices)
        {
            Choices = choices;
            ChoicesChanged?.Invoke();
            // Matching uses the choice value's Equals, so the boxed types must agree: a choice
            // holding float 1 does not match a Value of double 1.
            var sameValue = Choices.FirstOrDefault(x => x.Value.Equals(Value)) != null;
            if (sameValue)
                return;
            // With choices valued 1, 2 and 3 and a Value of 5, Value becomes 1 and ValueChanged
            // fires; an empty list leaves Value as it was.
            var first = Choices.FirstOrDefault();
            if (first != null)
                Value = (T) first.Value;
        }
    }
}
