/*
 * Wraps a single value with change notification and an optional set of described choices, and
 * serializes only the value under a Value sub-element. Writing Value raises Change, while
 * RealValue, the constructor and Load set the value silently. Choices are keyed by their value.
 * ChoicesChange fires only when UpdateChoices is called, not on add or clear.
 */
using System.Collections.Generic;
using System.Xml;
using Utils.Core;

namespace Foundation.Data
{
    public class Data<T> : ICustomSerialization
    {
        public delegate void ChangeDelegate(Data<T> property);

        public delegate void ChoicesChangeDelegate(Data<T> property);

        public T RealValue;
        public T Value
        {
            get { return RealValue; }

            set
            {
                RealValue = value;
                InvokeChange();
            }
        }

        private readonly Dictionary<T, Choice<T>> Choices = new Dictionary<T, Choice<T>>();

        public Data()
        {
        }

        public Data(T value)
        {
            RealValue = value;
        }

        public void AddChoice(Choice<T> choice)
        {
            // Dictionary.Add throws ArgumentException when a choice with the same value is already
            // present.
            Choices.Add(choice.Value, choice);
        }

        public void AddChoice(T value, string description)
        {
            AddChoice(new Choice<T>(value, description));
        }

        public void Assign(T value)
        {
            Value = value;
        }

        public event ChangeDelegate Change;

        public event ChoicesChangeDelegate ChoicesChange;

        public void ClearChoices()
        {
            Choices.Clear();
        }

        public List<Choice<T>> GetChoices()
        {
            // Returns a fresh list, so callers can change it without touching the stored choices.
            var list = new List<Choice<T>>();
            list.AddRange(Choices.Values);
            return list;
        }

        public static implicit operator T(Data<T> value)
        {
            // Converting a null Data throws NullReferenceException, since Value is read on it.
            return value.Value;
        }

        public void UpdateChoices()
        {
            InvokeChoicesChange();
        }

        void ICustomSerialization.Load(ISerializer serializer, XmlElement xmlElement)
        {
            RealValue = (T)serializer.LoadSubElement(xmlElement, "Value", typeof(T));
        }

        void ICustomSerialization.Save(ISerializer serializer, XmlElement xmlElement)
        {
            serializer.SaveSubElement(xmlElement, "Value", RealValue, typeof(T));
        }

        private void InvokeChange()
        {
            if (Change != null)
            {
                Change(this);
            }
        }

        private void InvokeChoicesChange()
        {
            if (ChoicesChange != null) ChoicesChange(this);
        }
    }
}
