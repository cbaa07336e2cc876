/*
 * Holds a value that either inherits from a parent option or overrides it, optionally passed
 * through a read filter. With a parent, Custom decides between the own ReelValue and the parent's
 * Value, so a chain resolves to the nearest option that owns its value. Writes through Value are
 * dropped while inheriting, which is why SetCustomValue sets Custom first. Save and Load keep the
 * Custom flag and the unfiltered own value as XML sub-elements.
 */
using System;
using System.Xml;
using Utils.AddIns;

namespace Utils.Core
{
    [Serializable]
    public sealed class CustomOption<T> : BaseObject, ICustomSerialization
    {
        public delegate T ReadFilter(T value);

        public bool Custom;
        bool m_FilterCustom;
        CustomOption<T> m_Parent;
        ReadFilter m_ReadFilter;
        public T ReelValue;

        public T UnfilteredValue
        {
            get
            {
                if (m_Parent != null) // *** if has a parent
                {
                    if (Custom)
                        return ReelValue;
                    return m_Parent.Value;
                }
                return ReelValue;
            }
        }

        public T Value
        {
            get
            {
                // Non-custom values are filtered whenever a filter is set, custom ones only when
                // m_FilterCustom is true; e.g. a non-custom child of a parent whose Value is 10,
                // with a doubling filter, reads 20.
                if (m_Parent != null) // *** if has a parent
                {
                    if (Custom)
                    {
                        if (m_ReadFilter != null & m_FilterCustom) // *** if has filter
                            return m_ReadFilter(UnfilteredValue);
                        return ReelValue;
                    }
                    if (m_ReadFilter != null) // *** if has filter
                        return m_ReadFilter(UnfilteredValue);
                    return m_Parent.Value;
                }
                if (Custom)
                {
                    if (m_ReadFilter != null & m_FilterCustom) // *** if has filter
                        return m_ReadFilter(UnfilteredValue);
                    return ReelValue;
                }
                if (m_ReadFilter != null) // *** if has filter
                    return m_ReadFilter(UnfilteredValue);
                return ReelValue;
            }
            set
            {
                // With a parent and Custom false the assignment is silently ignored.
                if (m_Parent == null | Custom)
                    ReelValue = value;
            }
        }

        public CustomOption()
        {
            // string has no parameterless constructor, so an empty string is built from an empty
            // char array instead.
            if (typeof(T) == typeof(string))
                Value = (T)Activator.CreateInstance(typeof(T), "".ToCharArray());
            else
                Value = (T)Activator.CreateInstance(typeof(T));
        }

        public CustomOption(T defaultValue)
        {
            Value = defaultValue;
        }

        /// <summary>
        /// The read filter and m_FilterCustom are not copied and keep their current settings.
        /// </summary>
        public void Copy(CustomOption<T> source)
        {
            Custom = source.Custom;
            m_Parent = source.m_Parent; // *** just the reference
            ReelValue = source.ReelValue;
        }

        public T GetParentValue()
        {
            if (m_Parent == null)
                return Value;
            return m_Parent.Value;
        }

        public void SetCustomValue(T value)
        {
            Custom = true;
            Value = value;
        }

        public void SetDefaultValue()
        {
            // ReelValue is kept, so setting Custom back to true brings the old override back.
            Custom = false;
        }

        public void SetDelegate(ReadFilter ReadFilter)
        {
            SetDelegate(ReadFilter, false);
        }

        public void SetDelegate(ReadFilter ReadFilter, bool FilterCustom)
        {
            m_ReadFilter = ReadFilter;
            m_FilterCustom = FilterCustom;
        }

        public void SetParent(CustomOption<T> parent)
        {
            m_Parent = parent;
        }

        /// <summary>
        /// Writes at the first option up the chain that owns its value, custom or parentless, so
        /// every option inheriting from it sees the change.
        /// </summary>
        public void SetTopLevelOrFirstCustom(T value)
        {
            if (m_Parent == null)
                Value = value;
            else if (Custom)
                Value = value;
            else
                m_Parent.SetTopLevelOrFirstCustom(value);
        }

        void ICustomSerialization.Load(ISerializer serializer, XmlElement xmlElement)
        {
            // Custom is read before Value because the Value setter only writes when Custom is true
            // or there is no parent.
            Custom = (bool)serializer.LoadSubElement(xmlElement, "Custom", Custom.GetType());
            Value = (T)serializer.LoadSubElement(xmlElement, "Value", typeof(T));
        }

        void ICustomSerialization.Save(ISerializer serializer, XmlElement xmlElement)
        {
            serializer.SaveSubElement(xmlElement, "Custom", Custom, Custom.GetType());
            // ReelValue is saved so neither the filter result nor an inherited value is persisted.
            serializer.SaveSubElement(xmlElement, "Value", ReelValue, typeof(T));
        }
    }
}
