using System.Collections.Generic;

namespace MoDraw
{
    /// <summary>
    /// The field user control.
    /// </summary>
    public class FieldUIItem : UIItem
    {
        /// <summary>
        /// Reference object.
        /// </summary>
        public object Reference;

        /// <summary>
        /// The title of user interface.
        /// </summary>
        public string Title;

        /// <summary>
        /// The list of choices.
        /// </summary>
        public List<Choice> Choices = new List<Choice>();

        /// <summary>
        /// Xml field name.
        /// </summary>
        public string FieldName;

        /// <summary>
        /// Nested fields under this one; starts empty, not null.
        /// </summary>
        public List<FieldUIItem> Fields = new List<FieldUIItem>();

        /// <summary>
        /// Creates the control for editing of numerical value.
        /// </summary>
        public FieldUIItem(string fieldName, string section, string title)
        {
            FieldName = fieldName;
            Section = section;
            Title = title;
        }

        /// <summary>
        /// Creates the control for editing of numerical value.
        /// </summary>
        public FieldUIItem(object reference, string fieldName, string section, string title, List<Choice> choices)
        {
            // Reference is the bound object and FieldName the property on it that the control
            // reads and writes.
            Reference = reference;
            FieldName = fieldName;
            Section = section;
            Title = title;
            // The given list replaces the default empty one, so a null argument leaves Choices
            // null.
            Choices = choices;
        }
    }
}
