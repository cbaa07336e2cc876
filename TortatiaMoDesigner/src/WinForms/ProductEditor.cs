using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Tortatia.MoDesigner.Products;
using Tortatia.MoDesigner.Scripting;

namespace Tortatia.MoDesigner.WinForms
{
    /// <summary>
    /// Edits the properties of a product: a list where the definition offers choices, a text box
    /// otherwise. The choice lists are rebuilt after every change, since they may depend on the
    /// other values. A read-only box shows the value that the product's operations work out,
    /// refreshed with the lists.
    /// </summary>
    public class ProductEditor
    {
        private readonly Dictionary<string, ComboBox> _choiceBoxes = new Dictionary<string, ComboBox>();
        private readonly Dictionary<string, TextBox> _computedBoxes = new Dictionary<string, TextBox>();
        private readonly TableLayoutPanel _table;
        private ProductRefController _controller;
        /// <summary>
        /// This is set while the lists are refilled, so the SelectedIndexChanged events raised by
        /// Items.Clear and SelectedItem do not write back to the product.
        /// </summary>
        private bool _updating;

        public ProductEditor(ProductRef productRef)
        {
            ProductRef = productRef;
            _table = new TableLayoutPanel { ColumnCount = 2, AutoScroll = true, Dock = DockStyle.Fill };
        }

        public ProductRef ProductRef { get; }

        public Control Control => _table;

        public void Initialize()
        {
            // Initialize can run more than once, so the old rows and maps are dropped before the
            // rows are rebuilt.
            _table.Controls.Clear();
            _choiceBoxes.Clear();
            _computedBoxes.Clear();
            // Defaults are set before the controller is made and the text boxes read their values.
            ProductRef.InitializeDefaultProperties();
            _controller = new ProductRefController(ProductRef);
            foreach (var propertyDef in ProductRef.Definition.Properties)
            {
                _table.Controls.Add(new Label { Text = propertyDef.Title ?? propertyDef.Name, AutoSize = true, Anchor = AnchorStyles.Left });
                var editor = propertyDef.ChoiceSelector.Count > 0 ? CreateChoiceBox(propertyDef) : CreateTextBox(propertyDef);
                editor.Enabled = propertyDef.Editable;
                _table.Controls.Add(editor);
            }
            // This is the first fill; until it runs, every list is empty.
            UpdateChoiceBoxes();
        }

        private Control CreateChoiceBox(PropertyDef propertyDef)
        {
            var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 250 };
            comboBox.SelectedIndexChanged += (sender, args) =>
            {
                // Skips changes made while refilling, and a cleared selection, where SelectedItem
                // is null.
                if (_updating || !(comboBox.SelectedItem is Choice choice))
                    return;
                ProductRef.SetPropertyChoice(propertyDef.Name, choice);
                // Other lists may depend on this value, so the choices are recomputed and every
                // list is refilled.
                _controller.UpdateChoices();
                UpdateChoiceBoxes();
            };
            _choiceBoxes[propertyDef.Name] = comboBox;
            return comboBox;
        }

        /// <summary>
        /// A text property shows and takes plain text, quoted back into a script string; any other
        /// property shows and takes its script as written.
        /// </summary>
        private Control CreateTextBox(PropertyDef propertyDef)
        {
            var isText = propertyDef.PropertyType == PropertyType.String || propertyDef.PropertyType == PropertyType.Text;
            var textBox = new TextBox
            {
                Width = 250,
                Text = isText ? _controller.GetValue<string>(propertyDef.Name) : $"{ProductRef.GetProperty(propertyDef.Name)}"
            };
            // Only read-only text boxes are rewritten on refresh, so editable ones keep what the
            // user typed.
            if (!propertyDef.Editable)
                _computedBoxes[propertyDef.Name] = textBox;
            // Validated fires once focus leaves and validation passes, not on every keystroke.
            textBox.Validated += (sender, args) =>
            {
                if (isText)
                {
                    _controller.SetValue(propertyDef.Name, textBox.Text);
                }
                else
                {
                    // The text is stored as a script, and the choices are then recomputed, since
                    // they may depend on it.
                    ProductRef.SetProperty(propertyDef.Name, textBox.Text);
                    _controller.UpdateChoices();
                }
                UpdateChoiceBoxes();
            };
            return textBox;
        }

        private void UpdateChoiceBoxes()
        {
            _updating = true;
            foreach (var entry in _choiceBoxes)
            {
                var choices = _controller.PropertyChoices[entry.Key];
                var value = ProductRef.GetProperty(entry.Key);
                entry.Value.Items.Clear();
                entry.Value.Items.AddRange(choices.Cast<object>().ToArray());
                // If the stored value is not among the new choices, SelectedItem becomes null and
                // the list shows no selection.
                entry.Value.SelectedItem = choices.FirstOrDefault(x => Equals(x.Value, value));
            }
            ProductRef.Process(() =>
            {
                foreach (var entry in _computedBoxes)
                    entry.Value.Text = $"{EngineContext.Current.Evaluate<object>(entry.Key)}";
            });
            _updating = false;
        }
    }
}
