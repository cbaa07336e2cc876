/*
 * A text box that edits one value. A BaseValue chosen by Format parses, validates and formats the
 * text. Reading Value syncs it from the box, and writing Value puts formatted text back. Every
 * text change recolours the box by validity and raises ValueChanged, including changes the control
 * makes itself. Type decides whether a value crosses a Format change as a float or as a string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Utils.Core;

namespace Utils.UI
{
    public partial class ValueControl : UserControl
    {
        #region Enums

        public enum FormatEnum
        {
            Text = 0,
            FloatingPoint = 1,
            Percent = 2,
            Measure = 3,
            Dollar = 4,
            Default = 5,
            TwoDigits = 6,
            /// <summary>
            /// These aliases share numbers with Measure, Dollar and TwoDigits, so NewValue treats
            /// them the same.
            /// </summary>
            Dimension = Measure,
            Length = Measure,
            Currency = Dollar,
            Decimal2 = TwoDigits
        }

        public enum TypeEnum
        {
            Single = 0,
            String = 1,
            /// <summary>
            /// Float and Feet have the same value as Single.
            /// </summary>
            Float = Single,
            Feet = Single
        }

        public delegate void ValueChangedEventHandler();

        #endregion

        #region Fields

        private FormatEnum m_Format;
        /// <summary>
        /// -1 is passed to ToText as it is until SetPrecision changes it.
        /// </summary>
        private int m_Precision = -1;
        private BaseValue m_Value = new BaseValue();

        #endregion

        #region Constructors

        public ValueControl()
        {
            InitializeComponent();
            // InitializeComponent runs first so txtText exists before translation.
            Foundation.GlobalizationUI.Translate(this);
        }

        #endregion

        #region Properties

        public FormatEnum Format
        {
            get
            {
                return m_Format;
            }
            set
            {
                if (value == m_Format)
                {
                    return;
                }

                // The old value is read before m_Value is replaced. The new BaseValue starts
                // fresh, so Minimum and Maximum set earlier are lost; set Format first. With Type
                // Single, a float 0.5 goes through "0.5" and back.
                object previous = Value;
                m_Format = value;
                m_Value = NewValue();

                switch (Type)
                {
                    case TypeEnum.Single:
                        Value = Converter.StringToSingle(Convert.ToString(previous));
                        break;
                    case TypeEnum.String:
                        Value = Convert.ToString(previous);
                        break;
                }
            }
        }

        public float Single
        {
            get
            {
                // This is an unboxing cast, so it throws unless Value holds a boxed float.
                return (float)Value;
            }
            set
            {
                // Ignored unless Type is Single.
                if (Type == TypeEnum.Single)
                {
                    Value = value;
                }
            }
        }

        public string String
        {
            get
            {
                return Value.ToString();
            }
            set
            {
                // Ignored unless Type is String. A null is stored as an empty string.
                if (Type == TypeEnum.String)
                {
                    Value = value ?? "";
                }
            }
        }

        public object Value
        {
            get
            {
                // Reading has a side effect: invalid text is replaced by the last accepted text,
                // which raises TextChanged and so ValueChanged.
                if (!m_Value.Validate(txtText.Text))
                {
                    txtText.Text = m_Value.Text;
                }

                m_Value.Text = txtText.Text;
                return m_Value.Value;
            }
            set
            {
                if (value == null)
                {
                    return;
                }

                // An equal value writes nothing and raises no event. Equals also compares boxed
                // types, so 1f and 1.0 count as different.
                if (m_Value.Value != null && m_Value.Value.Equals(value))
                {
                    return;
                }

                m_Value.Value = value;
                // Writing the text raises TextChanged, so a successful set also fires
                // ValueChanged.
                txtText.Text = m_Value.ToText(m_Precision);
            }
        }

        public float Minimum
        {
            get
            {
                return m_Value.Minimum;
            }
            set
            {
                m_Value.Minimum = value;
            }
        }

        public float Maximum
        {
            get
            {
                return m_Value.Maximum;
            }
            set
            {
                m_Value.Maximum = value;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return txtText.ReadOnly;
            }
            set
            {
                txtText.ReadOnly = value;
                txtText.BackColor = GetBackColor();
            }
        }

        public TypeEnum Type { get; set; } = TypeEnum.String;

        #endregion

        #region Events

        public event ValueChangedEventHandler ValueChanged;

        #endregion

        #region Methods

        public T GetValue<T>()
        {
            // Same unboxing rule: T must match the exact type of the stored value.
            return (T)Value;
        }

        public void SetPrecision(int precision)
        {
            // Only later Value writes use the new precision; the current text is not reformatted.
            m_Precision = precision;
        }

        private void Check()
        {
            if (m_Value.Validate(txtText.Text))
            {
                txtText.BackColor = GetBackColor();
                txtText.ForeColor = Color.Black;
                return;
            }

            // Invalid text shows white on red until it validates again.
            txtText.BackColor = Color.Red;
            txtText.ForeColor = Color.White;
        }

        private Color GetBackColor()
        {
            txtText.BackColor = txtText.ReadOnly ? SystemColors.Control : Color.White;
            return txtText.BackColor;
        }

        private BaseValue NewValue()
        {
            switch (m_Format)
            {
                case FormatEnum.FloatingPoint:
                    return new SingleValue();
                case FormatEnum.Percent:
                    return new PercentValue();
                case FormatEnum.Measure:
                    return new MeasureValue();
                case FormatEnum.Text:
                    return new BaseValue();
                case FormatEnum.Dollar:
                    return new DollarValue();
                // Default and TwoDigits have no case of their own, so they get a SingleValue.
                default:
                    return new SingleValue();
            }
        }

        private void txtText_TextChanged(object sender, EventArgs e)
        {
            Check();
            ValueChanged?.Invoke();
        }

        #endregion
    }
}
