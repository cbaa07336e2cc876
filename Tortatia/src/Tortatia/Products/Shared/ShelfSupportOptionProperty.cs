/*
 * Exposes one ShelfSupportOption for editing, as a choice property plus a gauge property bound to
 * its Gauge field. A chosen option is copied into the held instance rather than replacing it. The
 * choice list holds the current shelf's options, kept only where the system's shelving also offers
 * them. The list is rebuilt whenever the shelf type changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utils.Core;
using Utils.Data;

namespace Tortatia.Products.Shared
{
    public class ShelfSupportOptionProperty
    {
        public Utils.Data.Property<int> gaugeProperty;
        public ShelfProperty ShelfProperty;
        public ShelfSupportOption ShelfSupportOption;
        public Utils.Data.Property<ShelfSupportOption> varShelfSupportOption;

        public ShelfSupportOptionProperty(ShelfSupportOption shelfSupportOption, ShelfProperty shelfProperty)
        {
            ShelfSupportOption = shelfSupportOption;
            ShelfProperty = shelfProperty;
            varShelfSupportOption = new Utils.Data.VariableProperty<ShelfSupportOption>(ShelfSupportOption);
            gaugeProperty = Utils.Data.FieldProperty<int>.Create(shelfSupportOption, "Gauge");

            InitializeRules();
            InitializeChoices();

            ShelfProperty.ShelfTypeProperty.Changed += delegate
            {
                InitializeChoices();
            };
        }

        public void InitializeChoices()
        {
            InitializeChoicesShelfSupport();
            InitializeChoicesGauge();
        }

        public void InitializeRules()
        {
            // Copying rather than swapping keeps the same ShelfSupportOption object, so
            // gaugeProperty, which is bound to that object's Gauge field, stays attached to it.
            varShelfSupportOption.Changed += delegate
            {
                ShelfSupportOption.Copy(varShelfSupportOption.Value);
            };
        }

        /// <summary>
        /// A stored 22 is shown as 20 Gauge and 18 as 18 Gauge, matching the gauges used by the
        /// ShelfSupportOption factories.
        /// </summary>
        private void InitializeChoicesGauge()
        {
            gaugeProperty.Clear();
            gaugeProperty.Add(22, "20 Gauge");
            gaugeProperty.Add(18, "18 Gauge");
            gaugeProperty.UpdateChoices();
        }

        /// <summary>
        /// An option is offered only if the shelf lists it and the system's shelving list also
        /// contains it.
        /// </summary>
        private void InitializeChoicesShelfSupport()
        {
            Utils.Core.GenericCollection<ShelfSupportOption> availableShelfSupportOptions = ShelfProperty.CurrentSystem.Shelving().GetAvailableShelfSupportOption();
            Shelf shelf = ShelfProperty.CurrentShelf;
            Utils.Core.GenericCollection<ShelfSupportOption> options = shelf.GetAvailableShelfSupportOption();
            varShelfSupportOption.Clear();
            foreach (ShelfSupportOption option in options)
                if (availableShelfSupportOptions.Contains(option))
                    varShelfSupportOption.Add(option, new Utils.Data.PropertyChoice(option.GetImageLink(), option.Name));
            varShelfSupportOption.UpdateChoices();
        }
    }
}
