/*
 * Builds the input controls for one QuadraL section group from a QuadraLSectionsProperty and keeps
 * their visibility in step with its Visible, Exists and Count values. The constructor adds
 * controls in a fixed order that SetVisibility reads by position: [0] a title checkbox or label,
 * [1] a depth combo box or empty label, [2] the count combo box, and [3..12] one combo box per
 * length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utils.Core;
using Utils.Data;
using Utils.Windows;

namespace Tortatia.MoSystems.QuadraL
{
    public class QuadraLSectionsControl
    {
        public List<Control> Controls = new List<Control>();

        public ComboBox<int> countComboBox;

        private QuadraLSystem CurrentSystem;

        /// <summary>
        /// Created only when the constructor is given hasCheckBox; otherwise it stays null.
        /// </summary>
        public CheckBox existsCheckBox;

        public List<ComboBox<float>> lengthsComboBox = new List<ComboBox<float>>();

        public QuadraLSectionsProperty SectionsProperty;

        public QuadraLSectionsControl(
            QuadraLSystem         system,
            string                title,
            QuadraLSectionsProperty sections,
            bool                  hasCheckBox,
            bool                  hasDepth)
        {
            CurrentSystem = system;
            this.SectionsProperty             = sections;

            if (hasCheckBox)
            {
                this.existsCheckBox = Factory.Current.CreateCheckBox(title, SectionsProperty.Exists);
                Controls.Add(this.existsCheckBox);
            }
            else
            {
                Controls.Add(Factory.Current.CreateLabel(title));
            }

            if (hasDepth)
            {
                Controls.Add(Factory.Current.CreateComboBox(SectionsProperty.Depth, false));
            }
            else
            {
                Controls.Add(Factory.Current.CreateLabel(""));
            }

            countComboBox = Factory.Current.CreateComboBox(SectionsProperty.Count, false);
            Controls.Add(countComboBox);

            foreach (FieldProperty<float> fp in SectionsProperty.Lengths)
            {
                Controls.Add(Factory.Current.CreateComboBox<float>(fp, false));
            }

            // Rules are attached last because Update reaches every control by index and needs all
            // 13 in place.
            this.InitializeRules();
        }

        /// <summary>
        /// A hidden group hides everything. A visible group that does not exist shows only its
        /// title control. Otherwise all controls show, with the length boxes limited by Count.
        /// </summary>
        public void Update()
        {
            if (this.SectionsProperty.Visible.Value)
            {
                if (this.SectionsProperty.Exists.Value)
                {
                    this.SetVisibility(
                        true,
                        true,
                        true);
                }
                else
                {
                    this.SetVisibility(
                        true,
                        false,
                        false);
                }
            }
            else
            {
                this.SetVisibility(
                    false,
                    false,
                    false);
            }
        }

        private void InitializeRules()
        {
            // Applies the current state once before listening, so the controls start correct
            // without waiting for a change.
            this.Update();

            SectionsProperty.Exists.Changed +=
                delegate 
                {
                    this.Update();
                };

            SectionsProperty.Visible.Changed +=
                delegate
                {
                    this.Update();
                };

            SectionsProperty.Count.Changed +=
                delegate
                {
                    this.Update();
                };
        }

        private void SetVisibility(
            bool   first,
            bool   second,
            bool   others)
        {
            Controls[0].Visible = first;
            Controls[1].Visible = second;
            Controls[2].Visible = second;

            // Length boxes beyond Count stay hidden; for example, Count 4 shows Controls[3] to
            // Controls[6].
            for (int i = 0; i < 10; i++)
                Controls[3+i].Visible = others && i < SectionsProperty.Count.Value;
        }
    }
}
